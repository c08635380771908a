namespace TorreVex.Properties {
    public partial class Resources {
        
        public static string Str00012 {
            get {
                return ResourceManager.GetString("Str00012", resourceCulture);
            }
        }
        
        public static string Str00014 {
            get {
                return ResourceManager.GetString("Str00014", resourceCulture);
            }
        }
        
        public static string Str00039 {
            get {
                return ResourceManager.GetString("Str00039", resourceCulture);
            }
        }
        
        public static string Str00081 {
            get {
                return ResourceManager.GetString("Str00081", resourceCulture);
            }
        }
        
        public static string Str00082 {
            get {
                return ResourceManager.GetString("Str00082", resourceCulture);
            }
        }
        
        public static string Str00086 {
            get {
                return ResourceManager.GetString("Str00086", resourceCulture);
            }
        }
        
        public static string Str00087 {
            get {
                return ResourceManager.GetString("Str00087", resourceCulture);
            }
        }
        
        public static string Str00092 {
            get {
                return ResourceManager.GetString("Str00092", resourceCulture);
            }
        }
        
        public static string Str00126 {
            get {
                return ResourceManager.GetString("Str00126", resourceCulture);
            }
        }
        
        public static string Str00245 {
            get {
                return ResourceManager.GetString("Str00245", resourceCulture);
            }
        }
        
        public static string Str00270 {
            get {
                return ResourceManager.GetString("Str00270", resourceCulture);
            }
        }
        
        public static string Str00273 {
            get {
                return ResourceManager.GetString("Str00273", resourceCulture);
            }
        }
        
        public static string Str00404 {
            get {
                return ResourceManager.GetString("Str00404", resourceCulture);
            }
        }
        
        public static string Str00442 {
            get {
                return ResourceManager.GetString("Str00442", resourceCulture);
            }
        }
        
        public static string Str00456 {
            get {
                return ResourceManager.GetString("Str00456", resourceCulture);
            }
        }
        
        public static string Str00587 {
            get {
                return ResourceManager.GetString("Str00587", resourceCulture);
            }
        }
        
        public static string Str00790 {
            get {
                return ResourceManager.GetString("Str00790", resourceCulture);
            }
        }
        
        public static string Str00813 {
            get {
                return ResourceManager.GetString("Str00813", resourceCulture);
            }
        }
        
        public static string Str00894 {
            get {
                return ResourceManager.GetString("Str00894", resourceCulture);
            }
        }
        
        public static string Str01055 {
            get {
                return ResourceManager.GetString("Str01055", resourceCulture);
            }
        }
        
        public static string Str01223 {
            get {
                return ResourceManager.GetString("Str01223", resourceCulture);
            }
        }
        
        public static string Str01316 {
            get {
                return ResourceManager.GetString("Str01316", resourceCulture);
            }
        }
        
        public static string Str01433 {
            get {
                return ResourceManager.GetString("Str01433", resourceCulture);
            }
        }
        
        public static string Str03985 {
            get {
                return ResourceManager.GetString("Str03985", resourceCulture);
            }
        }
        
        public static string Str04011 {
            get {
                return ResourceManager.GetString("Str04011", resourceCulture);
            }
        }
        
        public static string Str04012 {
            get {
                return ResourceManager.GetString("Str04012", resourceCulture);
            }
        }
        
        public static string Str04013 {
            get {
                return ResourceManager.GetString("Str04013", resourceCulture);
            }
        }
        
        public static string Str04034 {
            get {
                return ResourceManager.GetString("Str04034", resourceCulture);
            }
        }
        
        public static string Str04035 {
            get {
                return ResourceManager.GetString("Str04035", resourceCulture);
            }
        }
        
        public static string Str04037 {
            get {
                return ResourceManager.GetString("Str04037", resourceCulture);
            }
        }
        
        public static string Str04113 {
            get {
                return ResourceManager.GetString("Str04113", resourceCulture);
            }
        }
        
        public static string Str04115 {
            get {
                return ResourceManager.GetString("Str04115", resourceCulture);
            }
        }
        
        public static string Str04423 {
            get {
                return ResourceManager.GetString("Str04423", resourceCulture);
            }
        }
        
        public static string Str04424 {
            get {
                return ResourceManager.GetString("Str04424", resourceCulture);
            }
        }
        
        public static string Str04425 {
            get {
                return ResourceManager.GetString("Str04425", resourceCulture);
            }
        }
        
        public static string Str04439 {
            get {
                return ResourceManager.GetString("Str04439", resourceCulture);
            }
        }
        
        public static string Str04440 {
            get {
                return ResourceManager.GetString("Str04440", resourceCulture);
            }
        }
        
        public static string Str04441 {
            get {
                return ResourceManager.GetString("Str04441", resourceCulture);
            }
        }
        
        public static string Str04443 {
            get {
                return ResourceManager.GetString("Str04443", resourceCulture);
            }
        }
        
        public static string Str04450 {
            get {
                return ResourceManager.GetString("Str04450", resourceCulture);
            }
        }
        
        public static string Str04534 {
            get {
                return ResourceManager.GetString("Str04534", resourceCulture);
            }
        }
        
        public static string Str04546 {
            get {
                return ResourceManager.GetString("Str04546", resourceCulture);
            }
        }
        
        public static string Str04549 {
            get {
                return ResourceManager.GetString("Str04549", resourceCulture);
            }
        }
        
        public static string Str04728 {
            get {
                return ResourceManager.GetString("Str04728", resourceCulture);
            }
        }
        
        public static string Str04744 {
            get {
                return ResourceManager.GetString("Str04744", resourceCulture);
            }
        }
        
        public static string Str04752 {
            get {
                return ResourceManager.GetString("Str04752", resourceCulture);
            }
        }
        
        public static string Str04753 {
            get {
                return ResourceManager.GetString("Str04753", resourceCulture);
            }
        }
        
        public static string Str04754 {
            get {
                return ResourceManager.GetString("Str04754", resourceCulture);
            }
        }
        
        public static string Str04755 {
            get {
                return ResourceManager.GetString("Str04755", resourceCulture);
            }
        }
        
        public static string Str04757 {
            get {
                return ResourceManager.GetString("Str04757", resourceCulture);
            }
        }
        
        public static string Str04823 {
            get {
                return ResourceManager.GetString("Str04823", resourceCulture);
            }
        }
        
        public static string Str04826 {
            get {
                return ResourceManager.GetString("Str04826", resourceCulture);
            }
        }
        
        public static string Str04837 {
            get {
                return ResourceManager.GetString("Str04837", resourceCulture);
            }
        }
        
        public static string Str04838 {
            get {
                return ResourceManager.GetString("Str04838", resourceCulture);
            }
        }
        
        public static string Str04845 {
            get {
                return ResourceManager.GetString("Str04845", resourceCulture);
            }
        }
        
        public static string Str04847 {
            get {
                return ResourceManager.GetString("Str04847", resourceCulture);
            }
        }
        
        public static string Str04849 {
            get {
                return ResourceManager.GetString("Str04849", resourceCulture);
            }
        }
        
        public static string Str04878 {
            get {
                return ResourceManager.GetString("Str04878", resourceCulture);
            }
        }
        
        public static string Str04880 {
            get {
                return ResourceManager.GetString("Str04880", resourceCulture);
            }
        }
        
        public static string Str04881 {
            get {
                return ResourceManager.GetString("Str04881", resourceCulture);
            }
        }
        
        public static string Str04883 {
            get {
                return ResourceManager.GetString("Str04883", resourceCulture);
            }
        }
        
        public static string Str04884 {
            get {
                return ResourceManager.GetString("Str04884", resourceCulture);
            }
        }
        
        public static string Str04885 {
            get {
                return ResourceManager.GetString("Str04885", resourceCulture);
            }
        }
        
        public static string Str04888 {
            get {
                return ResourceManager.GetString("Str04888", resourceCulture);
            }
        }
        
        public static string Str04889 {
            get {
                return ResourceManager.GetString("Str04889", resourceCulture);
            }
        }
        
        public static string Str04890 {
            get {
                return ResourceManager.GetString("Str04890", resourceCulture);
            }
        }
        
        public static string Str04894 {
            get {
                return ResourceManager.GetString("Str04894", resourceCulture);
            }
        }
        
        public static string Str04947 {
            get {
                return ResourceManager.GetString("Str04947", resourceCulture);
            }
        }
        
        public static string Str04948 {
            get {
                return ResourceManager.GetString("Str04948", resourceCulture);
            }
        }
        
        public static string Str04954 {
            get {
                return ResourceManager.GetString("Str04954", resourceCulture);
            }
        }
        
        public static string Str04956 {
            get {
                return ResourceManager.GetString("Str04956", resourceCulture);
            }
        }
        
        public static string Str05072 {
            get {
                return ResourceManager.GetString("Str05072", resourceCulture);
            }
        }
        
        public static string Str05080 {
            get {
                return ResourceManager.GetString("Str05080", resourceCulture);
            }
        }
        
        public static string Str05081 {
            get {
                return ResourceManager.GetString("Str05081", resourceCulture);
            }
        }
        
        public static string Str05102 {
            get {
                return ResourceManager.GetString("Str05102", resourceCulture);
            }
        }
        
        public static string Str05337 {
            get {
                return ResourceManager.GetString("Str05337", resourceCulture);
            }
        }
        
        public static string Str05338 {
            get {
                return ResourceManager.GetString("Str05338", resourceCulture);
            }
        }
        
        public static string Str05356 {
            get {
                return ResourceManager.GetString("Str05356", resourceCulture);
            }
        }
        
        public static string Str05360 {
            get {
                return ResourceManager.GetString("Str05360", resourceCulture);
            }
        }
        
        public static string Str05361 {
            get {
                return ResourceManager.GetString("Str05361", resourceCulture);
            }
        }
        
        public static string Str05362 {
            get {
                return ResourceManager.GetString("Str05362", resourceCulture);
            }
        }
        
        public static string Str05363 {
            get {
                return ResourceManager.GetString("Str05363", resourceCulture);
            }
        }
        
        public static string Str05364 {
            get {
                return ResourceManager.GetString("Str05364", resourceCulture);
            }
        }
        
        public static string Str06223 {
            get {
                return ResourceManager.GetString("Str06223", resourceCulture);
            }
        }
        
        public static string Str06224 {
            get {
                return ResourceManager.GetString("Str06224", resourceCulture);
            }
        }
        
        public static string Str06225 {
            get {
                return ResourceManager.GetString("Str06225", resourceCulture);
            }
        }
        
        public static string Str06226 {
            get {
                return ResourceManager.GetString("Str06226", resourceCulture);
            }
        }
        
        public static string Str06227 {
            get {
                return ResourceManager.GetString("Str06227", resourceCulture);
            }
        }
        
        public static string Str06228 {
            get {
                return ResourceManager.GetString("Str06228", resourceCulture);
            }
        }
        
        public static string Str06229 {
            get {
                return ResourceManager.GetString("Str06229", resourceCulture);
            }
        }
        
        public static string Str06230 {
            get {
                return ResourceManager.GetString("Str06230", resourceCulture);
            }
        }
        
        public static string Str06231 {
            get {
                return ResourceManager.GetString("Str06231", resourceCulture);
            }
        }
        
        public static string Str06232 {
            get {
                return ResourceManager.GetString("Str06232", resourceCulture);
            }
        }
        
        public static string Str06233 {
            get {
                return ResourceManager.GetString("Str06233", resourceCulture);
            }
        }
        
        public static string Str06234 {
            get {
                return ResourceManager.GetString("Str06234", resourceCulture);
            }
        }
        
        public static string Str06235 {
            get {
                return ResourceManager.GetString("Str06235", resourceCulture);
            }
        }
        
        public static string Str06236 {
            get {
                return ResourceManager.GetString("Str06236", resourceCulture);
            }
        }
        
        public static string Str06237 {
            get {
                return ResourceManager.GetString("Str06237", resourceCulture);
            }
        }
        
        public static string Str06238 {
            get {
                return ResourceManager.GetString("Str06238", resourceCulture);
            }
        }
        
        public static string Str06239 {
            get {
                return ResourceManager.GetString("Str06239", resourceCulture);
            }
        }
        
        public static string Str06240 {
            get {
                return ResourceManager.GetString("Str06240", resourceCulture);
            }
        }
        
        public static string Str06241 {
            get {
                return ResourceManager.GetString("Str06241", resourceCulture);
            }
        }
        
        public static string Str06243 {
            get {
                return ResourceManager.GetString("Str06243", resourceCulture);
            }
        }
        
        public static string Str06244 {
            get {
                return ResourceManager.GetString("Str06244", resourceCulture);
            }
        }
        
        public static string Str06245 {
            get {
                return ResourceManager.GetString("Str06245", resourceCulture);
            }
        }
        
        public static string Str06246 {
            get {
                return ResourceManager.GetString("Str06246", resourceCulture);
            }
        }
        
        public static string Str06327 {
            get {
                return ResourceManager.GetString("Str06327", resourceCulture);
            }
        }
        
        public static string Str06328 {
            get {
                return ResourceManager.GetString("Str06328", resourceCulture);
            }
        }
        
        public static string Str06329 {
            get {
                return ResourceManager.GetString("Str06329", resourceCulture);
            }
        }
        
        public static string Str06330 {
            get {
                return ResourceManager.GetString("Str06330", resourceCulture);
            }
        }
        
        public static string Str06332 {
            get {
                return ResourceManager.GetString("Str06332", resourceCulture);
            }
        }
        
        public static string Str06334 {
            get {
                return ResourceManager.GetString("Str06334", resourceCulture);
            }
        }
        
        public static string Str06336 {
            get {
                return ResourceManager.GetString("Str06336", resourceCulture);
            }
        }
        
        public static string Str06337 {
            get {
                return ResourceManager.GetString("Str06337", resourceCulture);
            }
        }
        
        public static string Str06347 {
            get {
                return ResourceManager.GetString("Str06347", resourceCulture);
            }
        }
        
        public static string Str06349 {
            get {
                return ResourceManager.GetString("Str06349", resourceCulture);
            }
        }
        
        public static string Str06359 {
            get {
                return ResourceManager.GetString("Str06359", resourceCulture);
            }
        }
        
        public static string Str06479 {
            get {
                return ResourceManager.GetString("Str06479", resourceCulture);
            }
        }
        
        public static string Str06485 {
            get {
                return ResourceManager.GetString("Str06485", resourceCulture);
            }
        }
        
        public static string Str06494 {
            get {
                return ResourceManager.GetString("Str06494", resourceCulture);
            }
        }
        
        public static string Str06495 {
            get {
                return ResourceManager.GetString("Str06495", resourceCulture);
            }
        }
        
        public static string Str06499 {
            get {
                return ResourceManager.GetString("Str06499", resourceCulture);
            }
        }
        
        public static string Str06500 {
            get {
                return ResourceManager.GetString("Str06500", resourceCulture);
            }
        }
        
        public static string Str06502 {
            get {
                return ResourceManager.GetString("Str06502", resourceCulture);
            }
        }
        
        public static string Str06504 {
            get {
                return ResourceManager.GetString("Str06504", resourceCulture);
            }
        }
        
        public static string Str06505 {
            get {
                return ResourceManager.GetString("Str06505", resourceCulture);
            }
        }
        
        public static string Str06506 {
            get {
                return ResourceManager.GetString("Str06506", resourceCulture);
            }
        }
        
        public static string Str06508 {
            get {
                return ResourceManager.GetString("Str06508", resourceCulture);
            }
        }
        
        public static string Str06509 {
            get {
                return ResourceManager.GetString("Str06509", resourceCulture);
            }
        }
        
        public static string Str06510 {
            get {
                return ResourceManager.GetString("Str06510", resourceCulture);
            }
        }
        
        public static string Str06511 {
            get {
                return ResourceManager.GetString("Str06511", resourceCulture);
            }
        }
        
        public static string Str06512 {
            get {
                return ResourceManager.GetString("Str06512", resourceCulture);
            }
        }
        
        public static string Str06519 {
            get {
                return ResourceManager.GetString("Str06519", resourceCulture);
            }
        }
        
        public static string Str06520 {
            get {
                return ResourceManager.GetString("Str06520", resourceCulture);
            }
        }
        
        public static string Str06522 {
            get {
                return ResourceManager.GetString("Str06522", resourceCulture);
            }
        }
        
        public static string Str06523 {
            get {
                return ResourceManager.GetString("Str06523", resourceCulture);
            }
        }
        
        public static string Str06524 {
            get {
                return ResourceManager.GetString("Str06524", resourceCulture);
            }
        }
        
        public static string Str06526 {
            get {
                return ResourceManager.GetString("Str06526", resourceCulture);
            }
        }
        
        public static string Str06527 {
            get {
                return ResourceManager.GetString("Str06527", resourceCulture);
            }
        }
        
        public static string Str06528 {
            get {
                return ResourceManager.GetString("Str06528", resourceCulture);
            }
        }
        
        public static string Str06529 {
            get {
                return ResourceManager.GetString("Str06529", resourceCulture);
            }
        }
        
        public static string Str06530 {
            get {
                return ResourceManager.GetString("Str06530", resourceCulture);
            }
        }
        
        public static string Str06531 {
            get {
                return ResourceManager.GetString("Str06531", resourceCulture);
            }
        }
        
        public static string Str06532 {
            get {
                return ResourceManager.GetString("Str06532", resourceCulture);
            }
        }
        
        public static string Str06533 {
            get {
                return ResourceManager.GetString("Str06533", resourceCulture);
            }
        }
        
        public static string Str06536 {
            get {
                return ResourceManager.GetString("Str06536", resourceCulture);
            }
        }
        
        public static string Str06647 {
            get {
                return ResourceManager.GetString("Str06647", resourceCulture);
            }
        }
        
        public static string Str06668 {
            get {
                return ResourceManager.GetString("Str06668", resourceCulture);
            }
        }
        
        public static string Str06669 {
            get {
                return ResourceManager.GetString("Str06669", resourceCulture);
            }
        }
        
        public static string Str06670 {
            get {
                return ResourceManager.GetString("Str06670", resourceCulture);
            }
        }
        
        public static string Str06672 {
            get {
                return ResourceManager.GetString("Str06672", resourceCulture);
            }
        }
        
        public static string Str06673 {
            get {
                return ResourceManager.GetString("Str06673", resourceCulture);
            }
        }
        
        public static string Str06674 {
            get {
                return ResourceManager.GetString("Str06674", resourceCulture);
            }
        }
        
        public static string Str06679 {
            get {
                return ResourceManager.GetString("Str06679", resourceCulture);
            }
        }
        
        public static string Str06680 {
            get {
                return ResourceManager.GetString("Str06680", resourceCulture);
            }
        }
        
        public static string Str06769 {
            get {
                return ResourceManager.GetString("Str06769", resourceCulture);
            }
        }
        
        public static string Str07017 {
            get {
                return ResourceManager.GetString("Str07017", resourceCulture);
            }
        }
        
        public static string Str08036 {
            get {
                return ResourceManager.GetString("Str08036", resourceCulture);
            }
        }
        
        public static string Str08037 {
            get {
                return ResourceManager.GetString("Str08037", resourceCulture);
            }
        }
        
        public static string Str09039 {
            get {
                return ResourceManager.GetString("Str09039", resourceCulture);
            }
        }
        
        public static string Str09040 {
            get {
                return ResourceManager.GetString("Str09040", resourceCulture);
            }
        }
        
        public static string Str09041 {
            get {
                return ResourceManager.GetString("Str09041", resourceCulture);
            }
        }
        
        public static string Str09042 {
            get {
                return ResourceManager.GetString("Str09042", resourceCulture);
            }
        }
        
        public static string Str09068 {
            get {
                return ResourceManager.GetString("Str09068", resourceCulture);
            }
        }
        
        public static string Str09069 {
            get {
                return ResourceManager.GetString("Str09069", resourceCulture);
            }
        }
        
        public static string Str09070 {
            get {
                return ResourceManager.GetString("Str09070", resourceCulture);
            }
        }
        
        public static string Str09071 {
            get {
                return ResourceManager.GetString("Str09071", resourceCulture);
            }
        }
        
        public static string Str09072 {
            get {
                return ResourceManager.GetString("Str09072", resourceCulture);
            }
        }
        
        public static string Str09073 {
            get {
                return ResourceManager.GetString("Str09073", resourceCulture);
            }
        }
        
        public static string Str09074 {
            get {
                return ResourceManager.GetString("Str09074", resourceCulture);
            }
        }
        
        public static string Str09075 {
            get {
                return ResourceManager.GetString("Str09075", resourceCulture);
            }
        }
        
        public static string Str09076 {
            get {
                return ResourceManager.GetString("Str09076", resourceCulture);
            }
        }
        
        public static string Str09080 {
            get {
                return ResourceManager.GetString("Str09080", resourceCulture);
            }
        }
        
        public static string Str09082 {
            get {
                return ResourceManager.GetString("Str09082", resourceCulture);
            }
        }
        
        public static string Str09083 {
            get {
                return ResourceManager.GetString("Str09083", resourceCulture);
            }
        }
        
        public static string Str09084 {
            get {
                return ResourceManager.GetString("Str09084", resourceCulture);
            }
        }
        
        public static string Str09085 {
            get {
                return ResourceManager.GetString("Str09085", resourceCulture);
            }
        }
        
        public static string Str09086 {
            get {
                return ResourceManager.GetString("Str09086", resourceCulture);
            }
        }
        
        public static string Str09087 {
            get {
                return ResourceManager.GetString("Str09087", resourceCulture);
            }
        }
        
        public static string Str09088 {
            get {
                return ResourceManager.GetString("Str09088", resourceCulture);
            }
        }
        
        public static string Str09089 {
            get {
                return ResourceManager.GetString("Str09089", resourceCulture);
            }
        }
        
        public static string Str09090 {
            get {
                return ResourceManager.GetString("Str09090", resourceCulture);
            }
        }
        
        public static string Str09091 {
            get {
                return ResourceManager.GetString("Str09091", resourceCulture);
            }
        }
        
        public static string Str09092 {
            get {
                return ResourceManager.GetString("Str09092", resourceCulture);
            }
        }
        
        public static string Str09093 {
            get {
                return ResourceManager.GetString("Str09093", resourceCulture);
            }
        }
        
        public static string Str09094 {
            get {
                return ResourceManager.GetString("Str09094", resourceCulture);
            }
        }
        
        public static string Str09095 {
            get {
                return ResourceManager.GetString("Str09095", resourceCulture);
            }
        }
        
        public static string Str09096 {
            get {
                return ResourceManager.GetString("Str09096", resourceCulture);
            }
        }
        
        public static string Str09097 {
            get {
                return ResourceManager.GetString("Str09097", resourceCulture);
            }
        }
        
        public static string Str09099 {
            get {
                return ResourceManager.GetString("Str09099", resourceCulture);
            }
        }
        
        public static string Str09100 {
            get {
                return ResourceManager.GetString("Str09100", resourceCulture);
            }
        }
        
        public static string Str09101 {
            get {
                return ResourceManager.GetString("Str09101", resourceCulture);
            }
        }
        
        public static string Str09102 {
            get {
                return ResourceManager.GetString("Str09102", resourceCulture);
            }
        }
        
        public static string Str09103 {
            get {
                return ResourceManager.GetString("Str09103", resourceCulture);
            }
        }
        
        public static string Str09104 {
            get {
                return ResourceManager.GetString("Str09104", resourceCulture);
            }
        }
        
        public static string Str09105 {
            get {
                return ResourceManager.GetString("Str09105", resourceCulture);
            }
        }
        
        public static string Str09106 {
            get {
                return ResourceManager.GetString("Str09106", resourceCulture);
            }
        }
        
        public static string Str09107 {
            get {
                return ResourceManager.GetString("Str09107", resourceCulture);
            }
        }
        
        public static string Str09108 {
            get {
                return ResourceManager.GetString("Str09108", resourceCulture);
            }
        }
        
        public static string MSG_COPY_YN {
            get {
                return ResourceManager.GetString("MSG_COPY_YN", resourceCulture);
            }
        }
        
        public static string MSG_DEL_FAIL {
            get {
                return ResourceManager.GetString("MSG_DEL_FAIL", resourceCulture);
            }
        }
        
        public static string MSG_DEL_SELECT {
            get {
                return ResourceManager.GetString("MSG_DEL_SELECT", resourceCulture);
            }
        }
        
        public static string MSG_DEL_SUCC {
            get {
                return ResourceManager.GetString("MSG_DEL_SUCC", resourceCulture);
            }
        }
        
        public static string MSG_DEL_YN {
            get {
                return ResourceManager.GetString("MSG_DEL_YN", resourceCulture);
            }
        }
        
        public static string MSG_DONT_EDIT_DEF_DATA {
            get {
                return ResourceManager.GetString("MSG_DONT_EDIT_DEF_DATA", resourceCulture);
            }
        }
        
        public static string MSG_EDIT_SELECT {
            get {
                return ResourceManager.GetString("MSG_EDIT_SELECT", resourceCulture);
            }
        }
        
        public static string MSG_NOT_SAVED_CLOSE {
            get {
                return ResourceManager.GetString("MSG_NOT_SAVED_CLOSE", resourceCulture);
            }
        }
        
        public static string MSG_NOT_SELECT {
            get {
                return ResourceManager.GetString("MSG_NOT_SELECT", resourceCulture);
            }
        }
        
        public static string MSG_ROWS_ZERO {
            get {
                return ResourceManager.GetString("MSG_ROWS_ZERO", resourceCulture);
            }
        }
        
        public static string MSG_SAVE_FAIL {
            get {
                return ResourceManager.GetString("MSG_SAVE_FAIL", resourceCulture);
            }
        }
        
        public static string MSG_SAVE_SUCC {
            get {
                return ResourceManager.GetString("MSG_SAVE_SUCC", resourceCulture);
            }
        }
        
        public static string MSG_VIEW_SUCC {
            get {
                return ResourceManager.GetString("MSG_VIEW_SUCC", resourceCulture);
            }
        }
    }
}
