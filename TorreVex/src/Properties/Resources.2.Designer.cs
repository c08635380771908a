namespace TorreVex.Properties {
    public partial class Resources {
        
        public static string Str02799 {
            get {
                return ResourceManager.GetString("Str02799", resourceCulture);
            }
        }
        
        public static string Str02800 {
            get {
                return ResourceManager.GetString("Str02800", resourceCulture);
            }
        }
        
        public static string Str02801 {
            get {
                return ResourceManager.GetString("Str02801", resourceCulture);
            }
        }
        
        public static string Str02802 {
            get {
                return ResourceManager.GetString("Str02802", resourceCulture);
            }
        }
        
        public static string Str02803 {
            get {
                return ResourceManager.GetString("Str02803", resourceCulture);
            }
        }
        
        public static string Str02804 {
            get {
                return ResourceManager.GetString("Str02804", resourceCulture);
            }
        }
        
        public static string Str02805 {
            get {
                return ResourceManager.GetString("Str02805", resourceCulture);
            }
        }
        
        public static string Str02806 {
            get {
                return ResourceManager.GetString("Str02806", resourceCulture);
            }
        }
        
        public static string Str02807 {
            get {
                return ResourceManager.GetString("Str02807", resourceCulture);
            }
        }
        
        public static string Str02808 {
            get {
                return ResourceManager.GetString("Str02808", resourceCulture);
            }
        }
        
        public static string Str02809 {
            get {
                return ResourceManager.GetString("Str02809", resourceCulture);
            }
        }
        
        public static string Str02810 {
            get {
                return ResourceManager.GetString("Str02810", resourceCulture);
            }
        }
        
        public static string Str02811 {
            get {
                return ResourceManager.GetString("Str02811", resourceCulture);
            }
        }
        
        public static string Str02812 {
            get {
                return ResourceManager.GetString("Str02812", resourceCulture);
            }
        }
        
        public static string Str02813 {
            get {
                return ResourceManager.GetString("Str02813", resourceCulture);
            }
        }
        
        public static string Str02814 {
            get {
                return ResourceManager.GetString("Str02814", resourceCulture);
            }
        }
        
        public static string Str02815 {
            get {
                return ResourceManager.GetString("Str02815", resourceCulture);
            }
        }
        
        public static string Str02816 {
            get {
                return ResourceManager.GetString("Str02816", resourceCulture);
            }
        }
        
        public static string Str02817 {
            get {
                return ResourceManager.GetString("Str02817", resourceCulture);
            }
        }
        
        public static string Str02818 {
            get {
                return ResourceManager.GetString("Str02818", resourceCulture);
            }
        }
        
        public static string Str02819 {
            get {
                return ResourceManager.GetString("Str02819", resourceCulture);
            }
        }
        
        public static string Str02820 {
            get {
                return ResourceManager.GetString("Str02820", resourceCulture);
            }
        }
        
        public static string Str02821 {
            get {
                return ResourceManager.GetString("Str02821", resourceCulture);
            }
        }
        
        public static string Str02822 {
            get {
                return ResourceManager.GetString("Str02822", resourceCulture);
            }
        }
        
        public static string Str02823 {
            get {
                return ResourceManager.GetString("Str02823", resourceCulture);
            }
        }
        
        public static string Str02824 {
            get {
                return ResourceManager.GetString("Str02824", resourceCulture);
            }
        }
        
        public static string Str02825 {
            get {
                return ResourceManager.GetString("Str02825", resourceCulture);
            }
        }
        
        public static string Str02826 {
            get {
                return ResourceManager.GetString("Str02826", resourceCulture);
            }
        }
        
        public static string Str02827 {
            get {
                return ResourceManager.GetString("Str02827", resourceCulture);
            }
        }
        
        public static string Str02828 {
            get {
                return ResourceManager.GetString("Str02828", resourceCulture);
            }
        }
        
        public static string Str02829 {
            get {
                return ResourceManager.GetString("Str02829", resourceCulture);
            }
        }
        
        public static string Str02830 {
            get {
                return ResourceManager.GetString("Str02830", resourceCulture);
            }
        }
        
        public static string Str02831 {
            get {
                return ResourceManager.GetString("Str02831", resourceCulture);
            }
        }
        
        public static string Str02832 {
            get {
                return ResourceManager.GetString("Str02832", resourceCulture);
            }
        }
        
        public static string Str02833 {
            get {
                return ResourceManager.GetString("Str02833", resourceCulture);
            }
        }
        
        public static string Str02834 {
            get {
                return ResourceManager.GetString("Str02834", resourceCulture);
            }
        }
        
        public static string Str02835 {
            get {
                return ResourceManager.GetString("Str02835", resourceCulture);
            }
        }
        
        public static string Str02836 {
            get {
                return ResourceManager.GetString("Str02836", resourceCulture);
            }
        }
        
        public static string Str02837 {
            get {
                return ResourceManager.GetString("Str02837", resourceCulture);
            }
        }
        
        public static string Str02838 {
            get {
                return ResourceManager.GetString("Str02838", resourceCulture);
            }
        }
        
        public static string Str02839 {
            get {
                return ResourceManager.GetString("Str02839", resourceCulture);
            }
        }
        
        public static string Str02840 {
            get {
                return ResourceManager.GetString("Str02840", resourceCulture);
            }
        }
        
        public static string Str02842 {
            get {
                return ResourceManager.GetString("Str02842", resourceCulture);
            }
        }
        
        public static string Str02843 {
            get {
                return ResourceManager.GetString("Str02843", resourceCulture);
            }
        }
        
        public static string Str02844 {
            get {
                return ResourceManager.GetString("Str02844", resourceCulture);
            }
        }
        
        public static string Str02845 {
            get {
                return ResourceManager.GetString("Str02845", resourceCulture);
            }
        }
        
        public static string Str02846 {
            get {
                return ResourceManager.GetString("Str02846", resourceCulture);
            }
        }
        
        public static string Str02847 {
            get {
                return ResourceManager.GetString("Str02847", resourceCulture);
            }
        }
        
        public static string Str02848 {
            get {
                return ResourceManager.GetString("Str02848", resourceCulture);
            }
        }
        
        public static string Str02849 {
            get {
                return ResourceManager.GetString("Str02849", resourceCulture);
            }
        }
        
        public static string Str02850 {
            get {
                return ResourceManager.GetString("Str02850", resourceCulture);
            }
        }
        
        public static string Str02856 {
            get {
                return ResourceManager.GetString("Str02856", resourceCulture);
            }
        }
        
        public static string Str02857 {
            get {
                return ResourceManager.GetString("Str02857", resourceCulture);
            }
        }
        
        public static string Str02858 {
            get {
                return ResourceManager.GetString("Str02858", resourceCulture);
            }
        }
        
        public static string Str02859 {
            get {
                return ResourceManager.GetString("Str02859", resourceCulture);
            }
        }
        
        public static string Str02860 {
            get {
                return ResourceManager.GetString("Str02860", resourceCulture);
            }
        }
        
        public static string Str02861 {
            get {
                return ResourceManager.GetString("Str02861", resourceCulture);
            }
        }
        
        public static string Str02862 {
            get {
                return ResourceManager.GetString("Str02862", resourceCulture);
            }
        }
        
        public static string Str02863 {
            get {
                return ResourceManager.GetString("Str02863", resourceCulture);
            }
        }
        
        public static string Str02865 {
            get {
                return ResourceManager.GetString("Str02865", resourceCulture);
            }
        }
        
        public static string Str02866 {
            get {
                return ResourceManager.GetString("Str02866", resourceCulture);
            }
        }
        
        public static string Str02867 {
            get {
                return ResourceManager.GetString("Str02867", resourceCulture);
            }
        }
        
        public static string Str02869 {
            get {
                return ResourceManager.GetString("Str02869", resourceCulture);
            }
        }
        
        public static string Str02870 {
            get {
                return ResourceManager.GetString("Str02870", resourceCulture);
            }
        }
        
        public static string Str02871 {
            get {
                return ResourceManager.GetString("Str02871", resourceCulture);
            }
        }
        
        public static string Str02872 {
            get {
                return ResourceManager.GetString("Str02872", resourceCulture);
            }
        }
        
        public static string Str02873 {
            get {
                return ResourceManager.GetString("Str02873", resourceCulture);
            }
        }
        
        public static string Str02880 {
            get {
                return ResourceManager.GetString("Str02880", resourceCulture);
            }
        }
        
        public static string Str02881 {
            get {
                return ResourceManager.GetString("Str02881", resourceCulture);
            }
        }
        
        public static string Str02882 {
            get {
                return ResourceManager.GetString("Str02882", resourceCulture);
            }
        }
        
        public static string Str02889 {
            get {
                return ResourceManager.GetString("Str02889", resourceCulture);
            }
        }
        
        public static string Str02890 {
            get {
                return ResourceManager.GetString("Str02890", resourceCulture);
            }
        }
        
        public static string Str02892 {
            get {
                return ResourceManager.GetString("Str02892", resourceCulture);
            }
        }
        
        public static string Str02893 {
            get {
                return ResourceManager.GetString("Str02893", resourceCulture);
            }
        }
        
        public static string Str02894 {
            get {
                return ResourceManager.GetString("Str02894", resourceCulture);
            }
        }
        
        public static string Str02895 {
            get {
                return ResourceManager.GetString("Str02895", resourceCulture);
            }
        }
        
        public static string Str02896 {
            get {
                return ResourceManager.GetString("Str02896", resourceCulture);
            }
        }
        
        public static string Str02897 {
            get {
                return ResourceManager.GetString("Str02897", resourceCulture);
            }
        }
        
        public static string Str02898 {
            get {
                return ResourceManager.GetString("Str02898", resourceCulture);
            }
        }
        
        public static string Str02899 {
            get {
                return ResourceManager.GetString("Str02899", resourceCulture);
            }
        }
        
        public static string Str02900 {
            get {
                return ResourceManager.GetString("Str02900", resourceCulture);
            }
        }
        
        public static string Str02901 {
            get {
                return ResourceManager.GetString("Str02901", resourceCulture);
            }
        }
        
        public static string Str02905 {
            get {
                return ResourceManager.GetString("Str02905", resourceCulture);
            }
        }
        
        public static string Str02906 {
            get {
                return ResourceManager.GetString("Str02906", resourceCulture);
            }
        }
        
        public static string Str02907 {
            get {
                return ResourceManager.GetString("Str02907", resourceCulture);
            }
        }
        
        public static string Str02909 {
            get {
                return ResourceManager.GetString("Str02909", resourceCulture);
            }
        }
        
        public static string Str02911 {
            get {
                return ResourceManager.GetString("Str02911", resourceCulture);
            }
        }
        
        public static string Str02917 {
            get {
                return ResourceManager.GetString("Str02917", resourceCulture);
            }
        }
        
        public static string Str02918 {
            get {
                return ResourceManager.GetString("Str02918", resourceCulture);
            }
        }
        
        public static string Str02919 {
            get {
                return ResourceManager.GetString("Str02919", resourceCulture);
            }
        }
        
        public static string Str02920 {
            get {
                return ResourceManager.GetString("Str02920", resourceCulture);
            }
        }
        
        public static string Str02921 {
            get {
                return ResourceManager.GetString("Str02921", resourceCulture);
            }
        }
        
        public static string Str02922 {
            get {
                return ResourceManager.GetString("Str02922", resourceCulture);
            }
        }
        
        public static string Str02923 {
            get {
                return ResourceManager.GetString("Str02923", resourceCulture);
            }
        }
        
        public static string Str02925 {
            get {
                return ResourceManager.GetString("Str02925", resourceCulture);
            }
        }
        
        public static string Str02929 {
            get {
                return ResourceManager.GetString("Str02929", resourceCulture);
            }
        }
        
        public static string Str02931 {
            get {
                return ResourceManager.GetString("Str02931", resourceCulture);
            }
        }
        
        public static string Str02932 {
            get {
                return ResourceManager.GetString("Str02932", resourceCulture);
            }
        }
        
        public static string Str02933 {
            get {
                return ResourceManager.GetString("Str02933", resourceCulture);
            }
        }
        
        public static string Str02934 {
            get {
                return ResourceManager.GetString("Str02934", resourceCulture);
            }
        }
        
        public static string Str02935 {
            get {
                return ResourceManager.GetString("Str02935", resourceCulture);
            }
        }
        
        public static string Str02936 {
            get {
                return ResourceManager.GetString("Str02936", resourceCulture);
            }
        }
        
        public static string Str02938 {
            get {
                return ResourceManager.GetString("Str02938", resourceCulture);
            }
        }
        
        public static string Str02939 {
            get {
                return ResourceManager.GetString("Str02939", resourceCulture);
            }
        }
        
        public static string Str02940 {
            get {
                return ResourceManager.GetString("Str02940", resourceCulture);
            }
        }
        
        public static string Str02941 {
            get {
                return ResourceManager.GetString("Str02941", resourceCulture);
            }
        }
        
        public static string Str02942 {
            get {
                return ResourceManager.GetString("Str02942", resourceCulture);
            }
        }
        
        public static string Str02950 {
            get {
                return ResourceManager.GetString("Str02950", resourceCulture);
            }
        }
        
        public static string Str02954 {
            get {
                return ResourceManager.GetString("Str02954", resourceCulture);
            }
        }
        
        public static string Str02955 {
            get {
                return ResourceManager.GetString("Str02955", resourceCulture);
            }
        }
        
        public static string Str02962 {
            get {
                return ResourceManager.GetString("Str02962", resourceCulture);
            }
        }
        
        public static string Str02963 {
            get {
                return ResourceManager.GetString("Str02963", resourceCulture);
            }
        }
        
        public static string Str02965 {
            get {
                return ResourceManager.GetString("Str02965", resourceCulture);
            }
        }
        
        public static string Str02991 {
            get {
                return ResourceManager.GetString("Str02991", resourceCulture);
            }
        }
        
        public static string Str02997 {
            get {
                return ResourceManager.GetString("Str02997", resourceCulture);
            }
        }
        
        public static string Str02999 {
            get {
                return ResourceManager.GetString("Str02999", resourceCulture);
            }
        }
        
        public static string Str03005 {
            get {
                return ResourceManager.GetString("Str03005", resourceCulture);
            }
        }
        
        public static string Str03023 {
            get {
                return ResourceManager.GetString("Str03023", resourceCulture);
            }
        }
        
        public static string Str03034 {
            get {
                return ResourceManager.GetString("Str03034", resourceCulture);
            }
        }
        
        public static string Str03054 {
            get {
                return ResourceManager.GetString("Str03054", resourceCulture);
            }
        }
        
        public static string Str03065 {
            get {
                return ResourceManager.GetString("Str03065", resourceCulture);
            }
        }
        
        public static string Str03066 {
            get {
                return ResourceManager.GetString("Str03066", resourceCulture);
            }
        }
        
        public static string Str03067 {
            get {
                return ResourceManager.GetString("Str03067", resourceCulture);
            }
        }
        
        public static string Str03068 {
            get {
                return ResourceManager.GetString("Str03068", resourceCulture);
            }
        }
        
        public static string Str03069 {
            get {
                return ResourceManager.GetString("Str03069", resourceCulture);
            }
        }
        
        public static string Str03070 {
            get {
                return ResourceManager.GetString("Str03070", resourceCulture);
            }
        }
        
        public static string Str03071 {
            get {
                return ResourceManager.GetString("Str03071", resourceCulture);
            }
        }
        
        public static string Str03072 {
            get {
                return ResourceManager.GetString("Str03072", resourceCulture);
            }
        }
        
        public static string Str03093 {
            get {
                return ResourceManager.GetString("Str03093", resourceCulture);
            }
        }
        
        public static string Str03150 {
            get {
                return ResourceManager.GetString("Str03150", resourceCulture);
            }
        }
        
        public static string Str03151 {
            get {
                return ResourceManager.GetString("Str03151", resourceCulture);
            }
        }
        
        public static string Str03153 {
            get {
                return ResourceManager.GetString("Str03153", resourceCulture);
            }
        }
        
        public static string Str03154 {
            get {
                return ResourceManager.GetString("Str03154", resourceCulture);
            }
        }
        
        public static string Str03162 {
            get {
                return ResourceManager.GetString("Str03162", resourceCulture);
            }
        }
        
        public static string Str03163 {
            get {
                return ResourceManager.GetString("Str03163", resourceCulture);
            }
        }
        
        public static string Str03164 {
            get {
                return ResourceManager.GetString("Str03164", resourceCulture);
            }
        }
        
        public static string Str03178 {
            get {
                return ResourceManager.GetString("Str03178", resourceCulture);
            }
        }
        
        public static string Str03179 {
            get {
                return ResourceManager.GetString("Str03179", resourceCulture);
            }
        }
        
        public static string Str03180 {
            get {
                return ResourceManager.GetString("Str03180", resourceCulture);
            }
        }
        
        public static string Str03181 {
            get {
                return ResourceManager.GetString("Str03181", resourceCulture);
            }
        }
        
        public static string Str03186 {
            get {
                return ResourceManager.GetString("Str03186", resourceCulture);
            }
        }
        
        public static string Str03188 {
            get {
                return ResourceManager.GetString("Str03188", resourceCulture);
            }
        }
        
        public static string Str03189 {
            get {
                return ResourceManager.GetString("Str03189", resourceCulture);
            }
        }
        
        public static string Str03192 {
            get {
                return ResourceManager.GetString("Str03192", resourceCulture);
            }
        }
        
        public static string Str03199 {
            get {
                return ResourceManager.GetString("Str03199", resourceCulture);
            }
        }
        
        public static string Str03200 {
            get {
                return ResourceManager.GetString("Str03200", resourceCulture);
            }
        }
        
        public static string Str03202 {
            get {
                return ResourceManager.GetString("Str03202", resourceCulture);
            }
        }
        
        public static string Str03208 {
            get {
                return ResourceManager.GetString("Str03208", resourceCulture);
            }
        }
        
        public static string Str03213 {
            get {
                return ResourceManager.GetString("Str03213", resourceCulture);
            }
        }
        
        public static string Str03214 {
            get {
                return ResourceManager.GetString("Str03214", resourceCulture);
            }
        }
        
        public static string Str03215 {
            get {
                return ResourceManager.GetString("Str03215", resourceCulture);
            }
        }
        
        public static string Str03216 {
            get {
                return ResourceManager.GetString("Str03216", resourceCulture);
            }
        }
        
        public static string Str03218 {
            get {
                return ResourceManager.GetString("Str03218", resourceCulture);
            }
        }
        
        public static string Str03219 {
            get {
                return ResourceManager.GetString("Str03219", resourceCulture);
            }
        }
        
        public static string Str03220 {
            get {
                return ResourceManager.GetString("Str03220", resourceCulture);
            }
        }
        
        public static string Str03221 {
            get {
                return ResourceManager.GetString("Str03221", resourceCulture);
            }
        }
        
        public static string Str03222 {
            get {
                return ResourceManager.GetString("Str03222", resourceCulture);
            }
        }
        
        public static string Str03345 {
            get {
                return ResourceManager.GetString("Str03345", resourceCulture);
            }
        }
        
        public static string Str03346 {
            get {
                return ResourceManager.GetString("Str03346", resourceCulture);
            }
        }
        
        public static string Str03347 {
            get {
                return ResourceManager.GetString("Str03347", resourceCulture);
            }
        }
        
        public static string Str03348 {
            get {
                return ResourceManager.GetString("Str03348", resourceCulture);
            }
        }
        
        public static string Str03349 {
            get {
                return ResourceManager.GetString("Str03349", resourceCulture);
            }
        }
        
        public static string Str03350 {
            get {
                return ResourceManager.GetString("Str03350", resourceCulture);
            }
        }
        
        public static string Str03351 {
            get {
                return ResourceManager.GetString("Str03351", resourceCulture);
            }
        }
        
        public static string Str03352 {
            get {
                return ResourceManager.GetString("Str03352", resourceCulture);
            }
        }
        
        public static string Str03353 {
            get {
                return ResourceManager.GetString("Str03353", resourceCulture);
            }
        }
        
        public static string Str03354 {
            get {
                return ResourceManager.GetString("Str03354", resourceCulture);
            }
        }
        
        public static string Str03355 {
            get {
                return ResourceManager.GetString("Str03355", resourceCulture);
            }
        }
        
        public static string Str03378 {
            get {
                return ResourceManager.GetString("Str03378", resourceCulture);
            }
        }
        
        public static string Str03394 {
            get {
                return ResourceManager.GetString("Str03394", resourceCulture);
            }
        }
        
        public static string Str03395 {
            get {
                return ResourceManager.GetString("Str03395", resourceCulture);
            }
        }
        
        public static string Str03396 {
            get {
                return ResourceManager.GetString("Str03396", resourceCulture);
            }
        }
        
        public static string Str03400 {
            get {
                return ResourceManager.GetString("Str03400", resourceCulture);
            }
        }
        
        public static string Str03425 {
            get {
                return ResourceManager.GetString("Str03425", resourceCulture);
            }
        }
        
        public static string Str03426 {
            get {
                return ResourceManager.GetString("Str03426", resourceCulture);
            }
        }
        
        public static string Str03427 {
            get {
                return ResourceManager.GetString("Str03427", resourceCulture);
            }
        }
        
        public static string Str03428 {
            get {
                return ResourceManager.GetString("Str03428", resourceCulture);
            }
        }
        
        public static string Str03429 {
            get {
                return ResourceManager.GetString("Str03429", resourceCulture);
            }
        }
        
        public static string Str03430 {
            get {
                return ResourceManager.GetString("Str03430", resourceCulture);
            }
        }
        
        public static string Str03431 {
            get {
                return ResourceManager.GetString("Str03431", resourceCulture);
            }
        }
        
        public static string Str03432 {
            get {
                return ResourceManager.GetString("Str03432", resourceCulture);
            }
        }
        
        public static string Str03433 {
            get {
                return ResourceManager.GetString("Str03433", resourceCulture);
            }
        }
        
        public static string Str03434 {
            get {
                return ResourceManager.GetString("Str03434", resourceCulture);
            }
        }
        
        public static string Str03435 {
            get {
                return ResourceManager.GetString("Str03435", resourceCulture);
            }
        }
        
        public static string Str03436 {
            get {
                return ResourceManager.GetString("Str03436", resourceCulture);
            }
        }
        
        public static string Str03437 {
            get {
                return ResourceManager.GetString("Str03437", resourceCulture);
            }
        }
        
        public static string Str03438 {
            get {
                return ResourceManager.GetString("Str03438", resourceCulture);
            }
        }
        
        public static string Str03439 {
            get {
                return ResourceManager.GetString("Str03439", resourceCulture);
            }
        }
        
        public static string Str03440 {
            get {
                return ResourceManager.GetString("Str03440", resourceCulture);
            }
        }
        
        public static string Str03441 {
            get {
                return ResourceManager.GetString("Str03441", resourceCulture);
            }
        }
        
        public static string Str03442 {
            get {
                return ResourceManager.GetString("Str03442", resourceCulture);
            }
        }
        
        public static string Str03444 {
            get {
                return ResourceManager.GetString("Str03444", resourceCulture);
            }
        }
        
        public static string Str03448 {
            get {
                return ResourceManager.GetString("Str03448", resourceCulture);
            }
        }
        
        public static string Str03450 {
            get {
                return ResourceManager.GetString("Str03450", resourceCulture);
            }
        }
        
        public static string Str03452 {
            get {
                return ResourceManager.GetString("Str03452", resourceCulture);
            }
        }
        
        public static string Str03460 {
            get {
                return ResourceManager.GetString("Str03460", resourceCulture);
            }
        }
        
        public static string Str03461 {
            get {
                return ResourceManager.GetString("Str03461", resourceCulture);
            }
        }
        
        public static string Str03462 {
            get {
                return ResourceManager.GetString("Str03462", resourceCulture);
            }
        }
        
        public static string Str03463 {
            get {
                return ResourceManager.GetString("Str03463", resourceCulture);
            }
        }
        
        public static string Str03471 {
            get {
                return ResourceManager.GetString("Str03471", resourceCulture);
            }
        }
        
        public static string Str03474 {
            get {
                return ResourceManager.GetString("Str03474", resourceCulture);
            }
        }
        
        public static string Str03501 {
            get {
                return ResourceManager.GetString("Str03501", resourceCulture);
            }
        }
        
        public static string Str03503 {
            get {
                return ResourceManager.GetString("Str03503", resourceCulture);
            }
        }
        
        public static string Str03504 {
            get {
                return ResourceManager.GetString("Str03504", resourceCulture);
            }
        }
        
        public static string Str03505 {
            get {
                return ResourceManager.GetString("Str03505", resourceCulture);
            }
        }
        
        public static string Str03507 {
            get {
                return ResourceManager.GetString("Str03507", resourceCulture);
            }
        }
        
        public static string Str03508 {
            get {
                return ResourceManager.GetString("Str03508", resourceCulture);
            }
        }
        
        public static string Str03509 {
            get {
                return ResourceManager.GetString("Str03509", resourceCulture);
            }
        }
        
        public static string Str03510 {
            get {
                return ResourceManager.GetString("Str03510", resourceCulture);
            }
        }
        
        public static string Str03511 {
            get {
                return ResourceManager.GetString("Str03511", resourceCulture);
            }
        }
        
        public static string Str03514 {
            get {
                return ResourceManager.GetString("Str03514", resourceCulture);
            }
        }
        
        public static string Str03515 {
            get {
                return ResourceManager.GetString("Str03515", resourceCulture);
            }
        }
        
        public static string Str03516 {
            get {
                return ResourceManager.GetString("Str03516", resourceCulture);
            }
        }
        
        public static string Str03517 {
            get {
                return ResourceManager.GetString("Str03517", resourceCulture);
            }
        }
        
        public static string Str03518 {
            get {
                return ResourceManager.GetString("Str03518", resourceCulture);
            }
        }
        
        public static string Str03519 {
            get {
                return ResourceManager.GetString("Str03519", resourceCulture);
            }
        }
        
        public static string Str03521 {
            get {
                return ResourceManager.GetString("Str03521", resourceCulture);
            }
        }
        
        public static string Str03604 {
            get {
                return ResourceManager.GetString("Str03604", resourceCulture);
            }
        }
        
        public static string Str03605 {
            get {
                return ResourceManager.GetString("Str03605", resourceCulture);
            }
        }
        
        public static string Str03606 {
            get {
                return ResourceManager.GetString("Str03606", resourceCulture);
            }
        }
        
        public static string Str03607 {
            get {
                return ResourceManager.GetString("Str03607", resourceCulture);
            }
        }
        
        public static string Str03608 {
            get {
                return ResourceManager.GetString("Str03608", resourceCulture);
            }
        }
        
        public static string Str03609 {
            get {
                return ResourceManager.GetString("Str03609", resourceCulture);
            }
        }
        
        public static string Str03610 {
            get {
                return ResourceManager.GetString("Str03610", resourceCulture);
            }
        }
        
        public static string Str03613 {
            get {
                return ResourceManager.GetString("Str03613", resourceCulture);
            }
        }
        
        public static string Str03614 {
            get {
                return ResourceManager.GetString("Str03614", resourceCulture);
            }
        }
        
        public static string Str03615 {
            get {
                return ResourceManager.GetString("Str03615", resourceCulture);
            }
        }
        
        public static string Str03617 {
            get {
                return ResourceManager.GetString("Str03617", resourceCulture);
            }
        }
        
        public static string Str03619 {
            get {
                return ResourceManager.GetString("Str03619", resourceCulture);
            }
        }
        
        public static string Str03628 {
            get {
                return ResourceManager.GetString("Str03628", resourceCulture);
            }
        }
        
        public static string Str03629 {
            get {
                return ResourceManager.GetString("Str03629", resourceCulture);
            }
        }
        
        public static string Str03630 {
            get {
                return ResourceManager.GetString("Str03630", resourceCulture);
            }
        }
        
        public static string Str03631 {
            get {
                return ResourceManager.GetString("Str03631", resourceCulture);
            }
        }
        
        public static string Str03632 {
            get {
                return ResourceManager.GetString("Str03632", resourceCulture);
            }
        }
        
        public static string Str03633 {
            get {
                return ResourceManager.GetString("Str03633", resourceCulture);
            }
        }
        
        public static string Str03634 {
            get {
                return ResourceManager.GetString("Str03634", resourceCulture);
            }
        }
        
        public static string Str03635 {
            get {
                return ResourceManager.GetString("Str03635", resourceCulture);
            }
        }
        
        public static string Str03643 {
            get {
                return ResourceManager.GetString("Str03643", resourceCulture);
            }
        }
        
        public static string Str03644 {
            get {
                return ResourceManager.GetString("Str03644", resourceCulture);
            }
        }
        
        public static string Str03664 {
            get {
                return ResourceManager.GetString("Str03664", resourceCulture);
            }
        }
        
        public static string Str03665 {
            get {
                return ResourceManager.GetString("Str03665", resourceCulture);
            }
        }
        
        public static string Str03666 {
            get {
                return ResourceManager.GetString("Str03666", resourceCulture);
            }
        }
        
        public static string Str03667 {
            get {
                return ResourceManager.GetString("Str03667", resourceCulture);
            }
        }
        
        public static string Str03668 {
            get {
                return ResourceManager.GetString("Str03668", resourceCulture);
            }
        }
        
        public static string Str03671 {
            get {
                return ResourceManager.GetString("Str03671", resourceCulture);
            }
        }
        
        public static string Str03673 {
            get {
                return ResourceManager.GetString("Str03673", resourceCulture);
            }
        }
        
        public static string Str03699 {
            get {
                return ResourceManager.GetString("Str03699", resourceCulture);
            }
        }
        
        public static string Str03700 {
            get {
                return ResourceManager.GetString("Str03700", resourceCulture);
            }
        }
        
        public static string Str03701 {
            get {
                return ResourceManager.GetString("Str03701", resourceCulture);
            }
        }
        
        public static string Str03703 {
            get {
                return ResourceManager.GetString("Str03703", resourceCulture);
            }
        }
        
        public static string Str03704 {
            get {
                return ResourceManager.GetString("Str03704", resourceCulture);
            }
        }
        
        public static string Str03707 {
            get {
                return ResourceManager.GetString("Str03707", resourceCulture);
            }
        }
        
        public static string Str03709 {
            get {
                return ResourceManager.GetString("Str03709", resourceCulture);
            }
        }
        
        public static string Str03734 {
            get {
                return ResourceManager.GetString("Str03734", resourceCulture);
            }
        }
        
        public static string Str03735 {
            get {
                return ResourceManager.GetString("Str03735", resourceCulture);
            }
        }
        
        public static string Str03739 {
            get {
                return ResourceManager.GetString("Str03739", resourceCulture);
            }
        }
        
        public static string Str03747 {
            get {
                return ResourceManager.GetString("Str03747", resourceCulture);
            }
        }
        
        public static string Str03748 {
            get {
                return ResourceManager.GetString("Str03748", resourceCulture);
            }
        }
        
        public static string Str03749 {
            get {
                return ResourceManager.GetString("Str03749", resourceCulture);
            }
        }
        
        public static string Str03751 {
            get {
                return ResourceManager.GetString("Str03751", resourceCulture);
            }
        }
        
        public static string Str03752 {
            get {
                return ResourceManager.GetString("Str03752", resourceCulture);
            }
        }
        
        public static string Str03753 {
            get {
                return ResourceManager.GetString("Str03753", resourceCulture);
            }
        }
        
        public static string Str03754 {
            get {
                return ResourceManager.GetString("Str03754", resourceCulture);
            }
        }
        
        public static string Str03755 {
            get {
                return ResourceManager.GetString("Str03755", resourceCulture);
            }
        }
        
        public static string Str03756 {
            get {
                return ResourceManager.GetString("Str03756", resourceCulture);
            }
        }
        
        public static string Str03758 {
            get {
                return ResourceManager.GetString("Str03758", resourceCulture);
            }
        }
        
        public static string Str03759 {
            get {
                return ResourceManager.GetString("Str03759", resourceCulture);
            }
        }
        
        public static string Str03760 {
            get {
                return ResourceManager.GetString("Str03760", resourceCulture);
            }
        }
        
        public static string Str03761 {
            get {
                return ResourceManager.GetString("Str03761", resourceCulture);
            }
        }
        
        public static string Str03762 {
            get {
                return ResourceManager.GetString("Str03762", resourceCulture);
            }
        }
        
        public static string Str03763 {
            get {
                return ResourceManager.GetString("Str03763", resourceCulture);
            }
        }
        
        public static string Str03764 {
            get {
                return ResourceManager.GetString("Str03764", resourceCulture);
            }
        }
        
        public static string Str03765 {
            get {
                return ResourceManager.GetString("Str03765", resourceCulture);
            }
        }
        
        public static string Str03766 {
            get {
                return ResourceManager.GetString("Str03766", resourceCulture);
            }
        }
        
        public static string Str03774 {
            get {
                return ResourceManager.GetString("Str03774", resourceCulture);
            }
        }
        
        public static string Str03779 {
            get {
                return ResourceManager.GetString("Str03779", resourceCulture);
            }
        }
        
        public static string Str03807 {
            get {
                return ResourceManager.GetString("Str03807", resourceCulture);
            }
        }
        
        public static string Str03808 {
            get {
                return ResourceManager.GetString("Str03808", resourceCulture);
            }
        }
        
        public static string Str03815 {
            get {
                return ResourceManager.GetString("Str03815", resourceCulture);
            }
        }
        
        public static string Str03816 {
            get {
                return ResourceManager.GetString("Str03816", resourceCulture);
            }
        }
    }
}
