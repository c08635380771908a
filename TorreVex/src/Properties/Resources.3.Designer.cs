namespace TorreVex.Properties
{
   /// <summary>
   ///   呢個係一個強類型嘅資源類，用嚟查看本地化字串等。
   /// </summary>
   public partial class Resources
   {
      public static string Str09254 {
         get {
            return ResourceManager.GetString("Str09254", resourceCulture);
         }
      }

      public static string Str09281 {
         get {
            return ResourceManager.GetString("Str09281", resourceCulture);
         }
      }

      public static string Str09294 {
         get {
            return ResourceManager.GetString("Str09294", resourceCulture);
         }
      }

      public static string Str10000 {
         get {
            return ResourceManager.GetString("Str10000", resourceCulture);
         }
      }

      public static string Str10001 {
         get {
            return ResourceManager.GetString("Str10001", resourceCulture);
         }
      }

      public static string Str10002 {
         get {
            return ResourceManager.GetString("Str10002", resourceCulture);
         }
      }

      public static string Str10015 {
         get {
            return ResourceManager.GetString("Str10015", resourceCulture);
         }
      }

      public static string Str10087 {
         get {
            return ResourceManager.GetString("Str10087", resourceCulture);
         }
      }

      public static string Str10088 {
         get {
            return ResourceManager.GetString("Str10088", resourceCulture);
         }
      }

      public static string Str10091 {
         get {
            return ResourceManager.GetString("Str10091", resourceCulture);
         }
      }

      public static string Str10094 {
         get {
            return ResourceManager.GetString("Str10094", resourceCulture);
         }
      }

      public static string Str10100 {
         get {
            return ResourceManager.GetString("Str10100", resourceCulture);
         }
      }

      public static string Str10102 {
         get {
            return ResourceManager.GetString("Str10102", resourceCulture);
         }
      }

      public static string Str10108 {
         get {
            return ResourceManager.GetString("Str10108", resourceCulture);
         }
      }

      public static string Str10109 {
         get {
            return ResourceManager.GetString("Str10109", resourceCulture);
         }
      }

      public static string Str10110 {
         get {
            return ResourceManager.GetString("Str10110", resourceCulture);
         }
      }

      public static string Str10112 {
         get {
            return ResourceManager.GetString("Str10112", resourceCulture);
         }
      }

      public static string Str10113 {
         get {
            return ResourceManager.GetString("Str10113", resourceCulture);
         }
      }

      public static string Str10119 {
         get {
            return ResourceManager.GetString("Str10119", resourceCulture);
         }
      }

      public static string Str10123 {
         get {
            return ResourceManager.GetString("Str10123", resourceCulture);
         }
      }

      public static string Str10124 {
         get {
            return ResourceManager.GetString("Str10124", resourceCulture);
         }
      }

      public static string Str10125 {
         get {
            return ResourceManager.GetString("Str10125", resourceCulture);
         }
      }

      public static string Str10141 {
         get {
            return ResourceManager.GetString("Str10141", resourceCulture);
         }
      }

      public static string Str10142 {
         get {
            return ResourceManager.GetString("Str10142", resourceCulture);
         }
      }

      public static string Str10150 {
         get {
            return ResourceManager.GetString("Str10150", resourceCulture);
         }
      }

      public static string Str10151 {
         get {
            return ResourceManager.GetString("Str10151", resourceCulture);
         }
      }

      public static string Str10152 {
         get {
            return ResourceManager.GetString("Str10152", resourceCulture);
         }
      }

      public static string Str10153 {
         get {
            return ResourceManager.GetString("Str10153", resourceCulture);
         }
      }

      public static string Str10154 {
         get {
            return ResourceManager.GetString("Str10154", resourceCulture);
         }
      }

      public static string Str10155 {
         get {
            return ResourceManager.GetString("Str10155", resourceCulture);
         }
      }

      public static string Str10164 {
         get {
            return ResourceManager.GetString("Str10164", resourceCulture);
         }
      }

      public static string Str10166 {
         get {
            return ResourceManager.GetString("Str10166", resourceCulture);
         }
      }

      public static string Str10184 {
         get {
            return ResourceManager.GetString("Str10184", resourceCulture);
         }
      }

      public static string Str10190 {
         get {
            return ResourceManager.GetString("Str10190", resourceCulture);
         }
      }

      public static string Str10204 {
         get {
            return ResourceManager.GetString("Str10204", resourceCulture);
         }
      }

      public static string Str11012 {
         get {
            return ResourceManager.GetString("Str11012", resourceCulture);
         }
      }

      public static string Str11013 {
         get {
            return ResourceManager.GetString("Str11013", resourceCulture);
         }
      }

      public static string Str11014 {
         get {
            return ResourceManager.GetString("Str11014", resourceCulture);
         }
      }

      public static string Str11015 {
         get {
            return ResourceManager.GetString("Str11015", resourceCulture);
         }
      }

      public static string Str11020 {
         get {
            return ResourceManager.GetString("Str11020", resourceCulture);
         }
      }

      public static string Str11032 {
         get {
            return ResourceManager.GetString("Str11032", resourceCulture);
         }
      }

      public static string Str11068 {
         get {
            return ResourceManager.GetString("Str11068", resourceCulture);
         }
      }

      public static string Str12002 {
         get {
            return ResourceManager.GetString("Str12002", resourceCulture);
         }
      }

      public static string Str12012 {
         get {
            return ResourceManager.GetString("Str12012", resourceCulture);
         }
      }

      public static string Str12024 {
         get {
            return ResourceManager.GetString("Str12024", resourceCulture);
         }
      }

      public static string Str12025 {
         get {
            return ResourceManager.GetString("Str12025", resourceCulture);
         }
      }

      public static string Str13000 {
         get {
            return ResourceManager.GetString("Str13000", resourceCulture);
         }
      }

      public static string Str13001 {
         get {
            return ResourceManager.GetString("Str13001", resourceCulture);
         }
      }

      public static string Str13003 {
         get {
            return ResourceManager.GetString("Str13003", resourceCulture);
         }
      }

      public static string Str13024 {
         get {
            return ResourceManager.GetString("Str13024", resourceCulture);
         }
      }

      public static string Str13026 {
         get {
            return ResourceManager.GetString("Str13026", resourceCulture);
         }
      }

      public static string Str13027 {
         get {
            return ResourceManager.GetString("Str13027", resourceCulture);
         }
      }

      public static string Str13028 {
         get {
            return ResourceManager.GetString("Str13028", resourceCulture);
         }
      }

      public static string Str13029 {
         get {
            return ResourceManager.GetString("Str13029", resourceCulture);
         }
      }

      public static string Str13035 {
         get {
            return ResourceManager.GetString("Str13035", resourceCulture);
         }
      }

      public static string Str13036 {
         get {
            return ResourceManager.GetString("Str13036", resourceCulture);
         }
      }

      public static string Tol00045 {
         get {
            return ResourceManager.GetString("Tol00045", resourceCulture);
         }
      }

      public static string Tol00186 {
         get {
            return ResourceManager.GetString("Tol00186", resourceCulture);
         }
      }

      public static string Tol00225 {
         get {
            return ResourceManager.GetString("Tol00225", resourceCulture);
         }
      }

      public static string Tol00234 {
         get {
            return ResourceManager.GetString("Tol00234", resourceCulture);
         }
      }

      public static string Tol00252 {
         get {
            return ResourceManager.GetString("Tol00252", resourceCulture);
         }
      }

      public static string Tol00309 {
         get {
            return ResourceManager.GetString("Tol00309", resourceCulture);
         }
      }

      public static string Tol00340 {
         get {
            return ResourceManager.GetString("Tol00340", resourceCulture);
         }
      }

      public static string Tol00371 {
         get {
            return ResourceManager.GetString("Tol00371", resourceCulture);
         }
      }

      public static string Tol00676 {
         get {
            return ResourceManager.GetString("Tol00676", resourceCulture);
         }
      }

      public static string Tol00682 {
         get {
            return ResourceManager.GetString("Tol00682", resourceCulture);
         }
      }

      public static string Tol00750 {
         get {
            return ResourceManager.GetString("Tol00750", resourceCulture);
         }
      }

      public static string Tol00777 {
         get {
            return ResourceManager.GetString("Tol00777", resourceCulture);
         }
      }

      public static string Tol00794 {
         get {
            return ResourceManager.GetString("Tol00794", resourceCulture);
         }
      }

      public static string Tol00809 {
         get {
            return ResourceManager.GetString("Tol00809", resourceCulture);
         }
      }

      public static string Tol00889 {
         get {
            return ResourceManager.GetString("Tol00889", resourceCulture);
         }
      }

      public static string Tol01012 {
         get {
            return ResourceManager.GetString("Tol01012", resourceCulture);
         }
      }

      public static string Tol01067 {
         get {
            return ResourceManager.GetString("Tol01067", resourceCulture);
         }
      }

      public static string Tol01094 {
         get {
            return ResourceManager.GetString("Tol01094", resourceCulture);
         }
      }

      public static string Tol01101 {
         get {
            return ResourceManager.GetString("Tol01101", resourceCulture);
         }
      }

      public static string Tol01108 {
         get {
            return ResourceManager.GetString("Tol01108", resourceCulture);
         }
      }

      public static string Tol01129 {
         get {
            return ResourceManager.GetString("Tol01129", resourceCulture);
         }
      }

      public static string Tol01145 {
         get {
            return ResourceManager.GetString("Tol01145", resourceCulture);
         }
      }

      public static string Tol01151 {
         get {
            return ResourceManager.GetString("Tol01151", resourceCulture);
         }
      }

      public static string Tol01152 {
         get {
            return ResourceManager.GetString("Tol01152", resourceCulture);
         }
      }

      public static string Tol01161 {
         get {
            return ResourceManager.GetString("Tol01161", resourceCulture);
         }
      }

      public static string Tol01162 {
         get {
            return ResourceManager.GetString("Tol01162", resourceCulture);
         }
      }

      public static string Tol01176 {
         get {
            return ResourceManager.GetString("Tol01176", resourceCulture);
         }
      }

      public static string Tol01182 {
         get {
            return ResourceManager.GetString("Tol01182", resourceCulture);
         }
      }

      public static string Tol01184 {
         get {
            return ResourceManager.GetString("Tol01184", resourceCulture);
         }
      }

      public static string Tol01190 {
         get {
            return ResourceManager.GetString("Tol01190", resourceCulture);
         }
      }

      public static string Tol01219 {
         get {
            return ResourceManager.GetString("Tol01219", resourceCulture);
         }
      }

      public static string Tol01277 {
         get {
            return ResourceManager.GetString("Tol01277", resourceCulture);
         }
      }

      public static string Tol01283 {
         get {
            return ResourceManager.GetString("Tol01283", resourceCulture);
         }
      }

      public static string Tol01300 {
         get {
            return ResourceManager.GetString("Tol01300", resourceCulture);
         }
      }

      public static string Tol01303 {
         get {
            return ResourceManager.GetString("Tol01303", resourceCulture);
         }
      }

      public static string Tol01327 {
         get {
            return ResourceManager.GetString("Tol01327", resourceCulture);
         }
      }

      public static string Tol01385 {
         get {
            return ResourceManager.GetString("Tol01385", resourceCulture);
         }
      }

      public static string Tol01425 {
         get {
            return ResourceManager.GetString("Tol01425", resourceCulture);
         }
      }

      public static string Tol01451 {
         get {
            return ResourceManager.GetString("Tol01451", resourceCulture);
         }
      }

      public static string Tol01464 {
         get {
            return ResourceManager.GetString("Tol01464", resourceCulture);
         }
      }

      public static string Tol01477 {
         get {
            return ResourceManager.GetString("Tol01477", resourceCulture);
         }
      }

      public static string Tol01491 {
         get {
            return ResourceManager.GetString("Tol01491", resourceCulture);
         }
      }

      public static string Tol01510 {
         get {
            return ResourceManager.GetString("Tol01510", resourceCulture);
         }
      }

      public static string Tol01536 {
         get {
            return ResourceManager.GetString("Tol01536", resourceCulture);
         }
      }

      public static string Tol01621 {
         get {
            return ResourceManager.GetString("Tol01621", resourceCulture);
         }
      }

      public static string Tol01803 {
         get {
            return ResourceManager.GetString("Tol01803", resourceCulture);
         }
      }

      public static string Tol01805 {
         get {
            return ResourceManager.GetString("Tol01805", resourceCulture);
         }
      }

      public static string Tol01809 {
         get {
            return ResourceManager.GetString("Tol01809", resourceCulture);
         }
      }

      public static string Tol01839 {
         get {
            return ResourceManager.GetString("Tol01839", resourceCulture);
         }
      }

      public static string Tol01869 {
         get {
            return ResourceManager.GetString("Tol01869", resourceCulture);
         }
      }

      public static string Tol01909 {
         get {
            return ResourceManager.GetString("Tol01909", resourceCulture);
         }
      }

      public static string Tol01915 {
         get {
            return ResourceManager.GetString("Tol01915", resourceCulture);
         }
      }

      public static string Tol01922 {
         get {
            return ResourceManager.GetString("Tol01922", resourceCulture);
         }
      }

      public static string Tol01933 {
         get {
            return ResourceManager.GetString("Tol01933", resourceCulture);
         }
      }

      public static string Tol01934 {
         get {
            return ResourceManager.GetString("Tol01934", resourceCulture);
         }
      }

      public static string Tol01950 {
         get {
            return ResourceManager.GetString("Tol01950", resourceCulture);
         }
      }

      public static string Tol02136 {
         get {
            return ResourceManager.GetString("Tol02136", resourceCulture);
         }
      }

      public static string Tol02174 {
         get {
            return ResourceManager.GetString("Tol02174", resourceCulture);
         }
      }

      public static string Tol02190 {
         get {
            return ResourceManager.GetString("Tol02190", resourceCulture);
         }
      }

      public static string Tol02250 {
         get {
            return ResourceManager.GetString("Tol02250", resourceCulture);
         }
      }

      public static string Tol02255 {
         get {
            return ResourceManager.GetString("Tol02255", resourceCulture);
         }
      }

      public static string Tol02264 {
         get {
            return ResourceManager.GetString("Tol02264", resourceCulture);
         }
      }

      public static string Tol02287 {
         get {
            return ResourceManager.GetString("Tol02287", resourceCulture);
         }
      }

      public static string Tol02304 {
         get {
            return ResourceManager.GetString("Tol02304", resourceCulture);
         }
      }

      public static string Tol02319 {
         get {
            return ResourceManager.GetString("Tol02319", resourceCulture);
         }
      }

      public static string Tol02320 {
         get {
            return ResourceManager.GetString("Tol02320", resourceCulture);
         }
      }

      public static string Tol02339 {
         get {
            return ResourceManager.GetString("Tol02339", resourceCulture);
         }
      }

      public static string Tol02340 {
         get {
            return ResourceManager.GetString("Tol02340", resourceCulture);
         }
      }

      public static string Tol02350 {
         get {
            return ResourceManager.GetString("Tol02350", resourceCulture);
         }
      }

      public static string Tol02409 {
         get {
            return ResourceManager.GetString("Tol02409", resourceCulture);
         }
      }

      public static string Tol02446 {
         get {
            return ResourceManager.GetString("Tol02446", resourceCulture);
         }
      }

      public static string Tol02495 {
         get {
            return ResourceManager.GetString("Tol02495", resourceCulture);
         }
      }

      public static string Tol02514 {
         get {
            return ResourceManager.GetString("Tol02514", resourceCulture);
         }
      }

      public static string Tol02587 {
         get {
            return ResourceManager.GetString("Tol02587", resourceCulture);
         }
      }

      public static string Tol02991 {
         get {
            return ResourceManager.GetString("Tol02991", resourceCulture);
         }
      }

      public static string Tol03106 {
         get {
            return ResourceManager.GetString("Tol03106", resourceCulture);
         }
      }

      public static string Tol03120 {
         get {
            return ResourceManager.GetString("Tol03120", resourceCulture);
         }
      }

      public static string Tol03121 {
         get {
            return ResourceManager.GetString("Tol03121", resourceCulture);
         }
      }

      public static string Tol03201 {
         get {
            return ResourceManager.GetString("Tol03201", resourceCulture);
         }
      }

      public static string Tol03208 {
         get {
            return ResourceManager.GetString("Tol03208", resourceCulture);
         }
      }

      public static string Tol03236 {
         get {
            return ResourceManager.GetString("Tol03236", resourceCulture);
         }
      }

      public static string Tol03274 {
         get {
            return ResourceManager.GetString("Tol03274", resourceCulture);
         }
      }

      public static string Tol03279 {
         get {
            return ResourceManager.GetString("Tol03279", resourceCulture);
         }
      }

      public static string Tol03325 {
         get {
            return ResourceManager.GetString("Tol03325", resourceCulture);
         }
      }

      public static string Tol03521 {
         get {
            return ResourceManager.GetString("Tol03521", resourceCulture);
         }
      }

      public static string Tol03523 {
         get {
            return ResourceManager.GetString("Tol03523", resourceCulture);
         }
      }

      public static string Tol03524 {
         get {
            return ResourceManager.GetString("Tol03524", resourceCulture);
         }
      }

      public static string Tol03525 {
         get {
            return ResourceManager.GetString("Tol03525", resourceCulture);
         }
      }

      public static string Tol03527 {
         get {
            return ResourceManager.GetString("Tol03527", resourceCulture);
         }
      }

      public static string Tol03529 {
         get {
            return ResourceManager.GetString("Tol03529", resourceCulture);
         }
      }

      public static string Tol03530 {
         get {
            return ResourceManager.GetString("Tol03530", resourceCulture);
         }
      }

      public static string Tol03531 {
         get {
            return ResourceManager.GetString("Tol03531", resourceCulture);
         }
      }

      public static string Tol03532 {
         get {
            return ResourceManager.GetString("Tol03532", resourceCulture);
         }
      }

      public static string Tol03533 {
         get {
            return ResourceManager.GetString("Tol03533", resourceCulture);
         }
      }

      public static string Tol03534 {
         get {
            return ResourceManager.GetString("Tol03534", resourceCulture);
         }
      }

      public static string Tol03535 {
         get {
            return ResourceManager.GetString("Tol03535", resourceCulture);
         }
      }

      public static string Tol03536 {
         get {
            return ResourceManager.GetString("Tol03536", resourceCulture);
         }
      }

      public static string Tol03537 {
         get {
            return ResourceManager.GetString("Tol03537", resourceCulture);
         }
      }

      public static string Tol03538 {
         get {
            return ResourceManager.GetString("Tol03538", resourceCulture);
         }
      }

      public static string Tol03539 {
         get {
            return ResourceManager.GetString("Tol03539", resourceCulture);
         }
      }

      public static string Tol03541 {
         get {
            return ResourceManager.GetString("Tol03541", resourceCulture);
         }
      }

      public static string Tol03542 {
         get {
            return ResourceManager.GetString("Tol03542", resourceCulture);
         }
      }

      public static string Tol03544 {
         get {
            return ResourceManager.GetString("Tol03544", resourceCulture);
         }
      }

      public static string Tol03545 {
         get {
            return ResourceManager.GetString("Tol03545", resourceCulture);
         }
      }

      public static string Tol03546 {
         get {
            return ResourceManager.GetString("Tol03546", resourceCulture);
         }
      }

      public static string Tol03547 {
         get {
            return ResourceManager.GetString("Tol03547", resourceCulture);
         }
      }

      public static string Tol03548 {
         get {
            return ResourceManager.GetString("Tol03548", resourceCulture);
         }
      }

      public static string Tol03549 {
         get {
            return ResourceManager.GetString("Tol03549", resourceCulture);
         }
      }

      public static string Tol03550 {
         get {
            return ResourceManager.GetString("Tol03550", resourceCulture);
         }
      }

      public static string Tol03552 {
         get {
            return ResourceManager.GetString("Tol03552", resourceCulture);
         }
      }

      public static string Tol03553 {
         get {
            return ResourceManager.GetString("Tol03553", resourceCulture);
         }
      }

      public static string Tol03554 {
         get {
            return ResourceManager.GetString("Tol03554", resourceCulture);
         }
      }

      public static string Tol03555 {
         get {
            return ResourceManager.GetString("Tol03555", resourceCulture);
         }
      }

      public static string Tol03556 {
         get {
            return ResourceManager.GetString("Tol03556", resourceCulture);
         }
      }

      public static string Tol03558 {
         get {
            return ResourceManager.GetString("Tol03558", resourceCulture);
         }
      }

      public static string Tol03559 {
         get {
            return ResourceManager.GetString("Tol03559", resourceCulture);
         }
      }

      public static string Tol03560 {
         get {
            return ResourceManager.GetString("Tol03560", resourceCulture);
         }
      }

      public static string Tol03561 {
         get {
            return ResourceManager.GetString("Tol03561", resourceCulture);
         }
      }

      public static string Tol03562 {
         get {
            return ResourceManager.GetString("Tol03562", resourceCulture);
         }
      }

      public static string Tol03563 {
         get {
            return ResourceManager.GetString("Tol03563", resourceCulture);
         }
      }

      public static string Tol03565 {
         get {
            return ResourceManager.GetString("Tol03565", resourceCulture);
         }
      }

      public static string Tol03566 {
         get {
            return ResourceManager.GetString("Tol03566", resourceCulture);
         }
      }

      public static string Tol03567 {
         get {
            return ResourceManager.GetString("Tol03567", resourceCulture);
         }
      }

      public static string Tol03568 {
         get {
            return ResourceManager.GetString("Tol03568", resourceCulture);
         }
      }

      public static string Tol03569 {
         get {
            return ResourceManager.GetString("Tol03569", resourceCulture);
         }
      }

      public static string Tol03571 {
         get {
            return ResourceManager.GetString("Tol03571", resourceCulture);
         }
      }

      public static string Tol03574 {
         get {
            return ResourceManager.GetString("Tol03574", resourceCulture);
         }
      }

      public static string Tol03575 {
         get {
            return ResourceManager.GetString("Tol03575", resourceCulture);
         }
      }

      public static string Tol03576 {
         get {
            return ResourceManager.GetString("Tol03576", resourceCulture);
         }
      }

      public static string Tol03577 {
         get {
            return ResourceManager.GetString("Tol03577", resourceCulture);
         }
      }

      public static string Tol03578 {
         get {
            return ResourceManager.GetString("Tol03578", resourceCulture);
         }
      }

      public static string Tol03579 {
         get {
            return ResourceManager.GetString("Tol03579", resourceCulture);
         }
      }

      public static string Tol03581 {
         get {
            return ResourceManager.GetString("Tol03581", resourceCulture);
         }
      }

      public static string Tol03582 {
         get {
            return ResourceManager.GetString("Tol03582", resourceCulture);
         }
      }

      public static string Tol03583 {
         get {
            return ResourceManager.GetString("Tol03583", resourceCulture);
         }
      }

      public static string Tol03584 {
         get {
            return ResourceManager.GetString("Tol03584", resourceCulture);
         }
      }

      public static string Tol03585 {
         get {
            return ResourceManager.GetString("Tol03585", resourceCulture);
         }
      }

      public static string Tol03586 {
         get {
            return ResourceManager.GetString("Tol03586", resourceCulture);
         }
      }

      public static string Tol03587 {
         get {
            return ResourceManager.GetString("Tol03587", resourceCulture);
         }
      }

      public static string Tol03588 {
         get {
            return ResourceManager.GetString("Tol03588", resourceCulture);
         }
      }

      public static string Tol03590 {
         get {
            return ResourceManager.GetString("Tol03590", resourceCulture);
         }
      }

      public static string Tol03591 {
         get {
            return ResourceManager.GetString("Tol03591", resourceCulture);
         }
      }

      public static string Tol03592 {
         get {
            return ResourceManager.GetString("Tol03592", resourceCulture);
         }
      }

      public static string Tol03593 {
         get {
            return ResourceManager.GetString("Tol03593", resourceCulture);
         }
      }

      public static string Tol03594 {
         get {
            return ResourceManager.GetString("Tol03594", resourceCulture);
         }
      }

      public static string Tol03595 {
         get {
            return ResourceManager.GetString("Tol03595", resourceCulture);
         }
      }

      public static string Tol03596 {
         get {
            return ResourceManager.GetString("Tol03596", resourceCulture);
         }
      }

      public static string Tol03598 {
         get {
            return ResourceManager.GetString("Tol03598", resourceCulture);
         }
      }

      public static string Tol03601 {
         get {
            return ResourceManager.GetString("Tol03601", resourceCulture);
         }
      }

      public static string Tol03602 {
         get {
            return ResourceManager.GetString("Tol03602", resourceCulture);
         }
      }

      public static string Tol03603 {
         get {
            return ResourceManager.GetString("Tol03603", resourceCulture);
         }
      }

      public static string Tol03604 {
         get {
            return ResourceManager.GetString("Tol03604", resourceCulture);
         }
      }

      public static string Tol03611 {
         get {
            return ResourceManager.GetString("Tol03611", resourceCulture);
         }
      }

      public static string Tol03612 {
         get {
            return ResourceManager.GetString("Tol03612", resourceCulture);
         }
      }

      public static string Tol03613 {
         get {
            return ResourceManager.GetString("Tol03613", resourceCulture);
         }
      }

      public static string Tol03614 {
         get {
            return ResourceManager.GetString("Tol03614", resourceCulture);
         }
      }

      public static string Tol03615 {
         get {
            return ResourceManager.GetString("Tol03615", resourceCulture);
         }
      }

      public static string Tol03616 {
         get {
            return ResourceManager.GetString("Tol03616", resourceCulture);
         }
      }

      public static string Tol03617 {
         get {
            return ResourceManager.GetString("Tol03617", resourceCulture);
         }
      }

      public static string Tol03618 {
         get {
            return ResourceManager.GetString("Tol03618", resourceCulture);
         }
      }

      public static string Tol03619 {
         get {
            return ResourceManager.GetString("Tol03619", resourceCulture);
         }
      }

      public static string Tol03621 {
         get {
            return ResourceManager.GetString("Tol03621", resourceCulture);
         }
      }

      public static string Tol03622 {
         get {
            return ResourceManager.GetString("Tol03622", resourceCulture);
         }
      }

      public static string Tol03623 {
         get {
            return ResourceManager.GetString("Tol03623", resourceCulture);
         }
      }

      public static string Tol03624 {
         get {
            return ResourceManager.GetString("Tol03624", resourceCulture);
         }
      }

      public static string Tol03625 {
         get {
            return ResourceManager.GetString("Tol03625", resourceCulture);
         }
      }

      public static string Tol03649 {
         get {
            return ResourceManager.GetString("Tol03649", resourceCulture);
         }
      }

      public static string Tol06598 {
         get {
            return ResourceManager.GetString("Tol06598", resourceCulture);
         }
      }

      public static string Tol06608 {
         get {
            return ResourceManager.GetString("Tol06608", resourceCulture);
         }
      }

      public static string Tol09003 {
         get {
            return ResourceManager.GetString("Tol09003", resourceCulture);
         }
      }
   }
}
