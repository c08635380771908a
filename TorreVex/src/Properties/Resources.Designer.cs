namespace TorreVex.Properties {
    public partial class Resources {
        
        public static string Str01716 {
            get {
                return ResourceManager.GetString("Str01716", resourceCulture);
            }
        }
        
        public static string Str01718 {
            get {
                return ResourceManager.GetString("Str01718", resourceCulture);
            }
        }
        
        public static string Str01739 {
            get {
                return ResourceManager.GetString("Str01739", resourceCulture);
            }
        }
        
        public static string Str01755 {
            get {
                return ResourceManager.GetString("Str01755", resourceCulture);
            }
        }
        
        public static string Str01763 {
            get {
                return ResourceManager.GetString("Str01763", resourceCulture);
            }
        }
        
        public static string Str01764 {
            get {
                return ResourceManager.GetString("Str01764", resourceCulture);
            }
        }
        
        public static string Str01768 {
            get {
                return ResourceManager.GetString("Str01768", resourceCulture);
            }
        }
        
        public static string Str01770 {
            get {
                return ResourceManager.GetString("Str01770", resourceCulture);
            }
        }
        
        public static string Str01777 {
            get {
                return ResourceManager.GetString("Str01777", resourceCulture);
            }
        }
        
        public static string Str01779 {
            get {
                return ResourceManager.GetString("Str01779", resourceCulture);
            }
        }
        
        public static string Str01791 {
            get {
                return ResourceManager.GetString("Str01791", resourceCulture);
            }
        }
        
        public static string Str01793 {
            get {
                return ResourceManager.GetString("Str01793", resourceCulture);
            }
        }
        
        public static string Str01794 {
            get {
                return ResourceManager.GetString("Str01794", resourceCulture);
            }
        }
        
        public static string Str01796 {
            get {
                return ResourceManager.GetString("Str01796", resourceCulture);
            }
        }
        
        public static string Str01797 {
            get {
                return ResourceManager.GetString("Str01797", resourceCulture);
            }
        }
        
        public static string Str01798 {
            get {
                return ResourceManager.GetString("Str01798", resourceCulture);
            }
        }
        
        public static string Str01810 {
            get {
                return ResourceManager.GetString("Str01810", resourceCulture);
            }
        }
        
        public static string Str01812 {
            get {
                return ResourceManager.GetString("Str01812", resourceCulture);
            }
        }
        
        public static string Str01856 {
            get {
                return ResourceManager.GetString("Str01856", resourceCulture);
            }
        }
        
        public static string Str01859 {
            get {
                return ResourceManager.GetString("Str01859", resourceCulture);
            }
        }
        
        public static string Str01863 {
            get {
                return ResourceManager.GetString("Str01863", resourceCulture);
            }
        }
        
        public static string Str01913 {
            get {
                return ResourceManager.GetString("Str01913", resourceCulture);
            }
        }
        
        public static string Str01914 {
            get {
                return ResourceManager.GetString("Str01914", resourceCulture);
            }
        }
        
        public static string Str01943 {
            get {
                return ResourceManager.GetString("Str01943", resourceCulture);
            }
        }
        
        public static string Str01945 {
            get {
                return ResourceManager.GetString("Str01945", resourceCulture);
            }
        }
        
        public static string Str01946 {
            get {
                return ResourceManager.GetString("Str01946", resourceCulture);
            }
        }
        
        public static string Str01962 {
            get {
                return ResourceManager.GetString("Str01962", resourceCulture);
            }
        }
        
        public static string Str01963 {
            get {
                return ResourceManager.GetString("Str01963", resourceCulture);
            }
        }
        
        public static string Str01965 {
            get {
                return ResourceManager.GetString("Str01965", resourceCulture);
            }
        }
        
        public static string Str01969 {
            get {
                return ResourceManager.GetString("Str01969", resourceCulture);
            }
        }
        
        public static string Str01976 {
            get {
                return ResourceManager.GetString("Str01976", resourceCulture);
            }
        }
        
        public static string Str01999 {
            get {
                return ResourceManager.GetString("Str01999", resourceCulture);
            }
        }
        
        public static string Str02028 {
            get {
                return ResourceManager.GetString("Str02028", resourceCulture);
            }
        }
        
        public static string Str02055 {
            get {
                return ResourceManager.GetString("Str02055", resourceCulture);
            }
        }
        
        public static string Str02070 {
            get {
                return ResourceManager.GetString("Str02070", resourceCulture);
            }
        }
        
        public static string Str02074 {
            get {
                return ResourceManager.GetString("Str02074", resourceCulture);
            }
        }
        
        public static string Str02075 {
            get {
                return ResourceManager.GetString("Str02075", resourceCulture);
            }
        }
        
        public static string Str02076 {
            get {
                return ResourceManager.GetString("Str02076", resourceCulture);
            }
        }
        
        public static string Str02077 {
            get {
                return ResourceManager.GetString("Str02077", resourceCulture);
            }
        }
        
        public static string Str02095 {
            get {
                return ResourceManager.GetString("Str02095", resourceCulture);
            }
        }
        
        public static string Str02102 {
            get {
                return ResourceManager.GetString("Str02102", resourceCulture);
            }
        }
        
        public static string Str02135 {
            get {
                return ResourceManager.GetString("Str02135", resourceCulture);
            }
        }
        
        public static string Str02163 {
            get {
                return ResourceManager.GetString("Str02163", resourceCulture);
            }
        }
        
        public static string Str02179 {
            get {
                return ResourceManager.GetString("Str02179", resourceCulture);
            }
        }
        
        public static string Str02228 {
            get {
                return ResourceManager.GetString("Str02228", resourceCulture);
            }
        }
        
        public static string Str02247 {
            get {
                return ResourceManager.GetString("Str02247", resourceCulture);
            }
        }
        
        public static string Str02248 {
            get {
                return ResourceManager.GetString("Str02248", resourceCulture);
            }
        }
        
        public static string Str02347 {
            get {
                return ResourceManager.GetString("Str02347", resourceCulture);
            }
        }
        
        public static string Str02348 {
            get {
                return ResourceManager.GetString("Str02348", resourceCulture);
            }
        }
        
        public static string Str02349 {
            get {
                return ResourceManager.GetString("Str02349", resourceCulture);
            }
        }
        
        public static string Str02350 {
            get {
                return ResourceManager.GetString("Str02350", resourceCulture);
            }
        }
        
        public static string Str02351 {
            get {
                return ResourceManager.GetString("Str02351", resourceCulture);
            }
        }
        
        public static string Str02353 {
            get {
                return ResourceManager.GetString("Str02353", resourceCulture);
            }
        }
        
        public static string Str02354 {
            get {
                return ResourceManager.GetString("Str02354", resourceCulture);
            }
        }
        
        public static string Str02355 {
            get {
                return ResourceManager.GetString("Str02355", resourceCulture);
            }
        }
        
        public static string Str02356 {
            get {
                return ResourceManager.GetString("Str02356", resourceCulture);
            }
        }
        
        public static string Str02357 {
            get {
                return ResourceManager.GetString("Str02357", resourceCulture);
            }
        }
        
        public static string Str02358 {
            get {
                return ResourceManager.GetString("Str02358", resourceCulture);
            }
        }
        
        public static string Str02359 {
            get {
                return ResourceManager.GetString("Str02359", resourceCulture);
            }
        }
        
        public static string Str02360 {
            get {
                return ResourceManager.GetString("Str02360", resourceCulture);
            }
        }
        
        public static string Str02361 {
            get {
                return ResourceManager.GetString("Str02361", resourceCulture);
            }
        }
        
        public static string Str02362 {
            get {
                return ResourceManager.GetString("Str02362", resourceCulture);
            }
        }
        
        public static string Str02363 {
            get {
                return ResourceManager.GetString("Str02363", resourceCulture);
            }
        }
        
        public static string Str02364 {
            get {
                return ResourceManager.GetString("Str02364", resourceCulture);
            }
        }
        
        public static string Str02365 {
            get {
                return ResourceManager.GetString("Str02365", resourceCulture);
            }
        }
        
        public static string Str02366 {
            get {
                return ResourceManager.GetString("Str02366", resourceCulture);
            }
        }
        
        public static string Str02367 {
            get {
                return ResourceManager.GetString("Str02367", resourceCulture);
            }
        }
        
        public static string Str02368 {
            get {
                return ResourceManager.GetString("Str02368", resourceCulture);
            }
        }
        
        public static string Str02369 {
            get {
                return ResourceManager.GetString("Str02369", resourceCulture);
            }
        }
        
        public static string Str02370 {
            get {
                return ResourceManager.GetString("Str02370", resourceCulture);
            }
        }
        
        public static string Str02371 {
            get {
                return ResourceManager.GetString("Str02371", resourceCulture);
            }
        }
        
        public static string Str02372 {
            get {
                return ResourceManager.GetString("Str02372", resourceCulture);
            }
        }
        
        public static string Str02373 {
            get {
                return ResourceManager.GetString("Str02373", resourceCulture);
            }
        }
        
        public static string Str02374 {
            get {
                return ResourceManager.GetString("Str02374", resourceCulture);
            }
        }
        
        public static string Str02375 {
            get {
                return ResourceManager.GetString("Str02375", resourceCulture);
            }
        }
        
        public static string Str02376 {
            get {
                return ResourceManager.GetString("Str02376", resourceCulture);
            }
        }
        
        public static string Str02377 {
            get {
                return ResourceManager.GetString("Str02377", resourceCulture);
            }
        }
        
        public static string Str02378 {
            get {
                return ResourceManager.GetString("Str02378", resourceCulture);
            }
        }
        
        public static string Str02379 {
            get {
                return ResourceManager.GetString("Str02379", resourceCulture);
            }
        }
        
        public static string Str02380 {
            get {
                return ResourceManager.GetString("Str02380", resourceCulture);
            }
        }
        
        public static string Str02381 {
            get {
                return ResourceManager.GetString("Str02381", resourceCulture);
            }
        }
        
        public static string Str02382 {
            get {
                return ResourceManager.GetString("Str02382", resourceCulture);
            }
        }
        
        public static string Str02383 {
            get {
                return ResourceManager.GetString("Str02383", resourceCulture);
            }
        }
        
        public static string Str02384 {
            get {
                return ResourceManager.GetString("Str02384", resourceCulture);
            }
        }
        
        public static string Str02385 {
            get {
                return ResourceManager.GetString("Str02385", resourceCulture);
            }
        }
        
        public static string Str02386 {
            get {
                return ResourceManager.GetString("Str02386", resourceCulture);
            }
        }
        
        public static string Str02387 {
            get {
                return ResourceManager.GetString("Str02387", resourceCulture);
            }
        }
        
        public static string Str02388 {
            get {
                return ResourceManager.GetString("Str02388", resourceCulture);
            }
        }
        
        public static string Str02389 {
            get {
                return ResourceManager.GetString("Str02389", resourceCulture);
            }
        }
        
        public static string Str02390 {
            get {
                return ResourceManager.GetString("Str02390", resourceCulture);
            }
        }
        
        public static string Str02391 {
            get {
                return ResourceManager.GetString("Str02391", resourceCulture);
            }
        }
        
        public static string Str02392 {
            get {
                return ResourceManager.GetString("Str02392", resourceCulture);
            }
        }
        
        public static string Str02393 {
            get {
                return ResourceManager.GetString("Str02393", resourceCulture);
            }
        }
        
        public static string Str02394 {
            get {
                return ResourceManager.GetString("Str02394", resourceCulture);
            }
        }
        
        public static string Str02395 {
            get {
                return ResourceManager.GetString("Str02395", resourceCulture);
            }
        }
        
        public static string Str02396 {
            get {
                return ResourceManager.GetString("Str02396", resourceCulture);
            }
        }
        
        public static string Str02397 {
            get {
                return ResourceManager.GetString("Str02397", resourceCulture);
            }
        }
        
        public static string Str02398 {
            get {
                return ResourceManager.GetString("Str02398", resourceCulture);
            }
        }
        
        public static string Str02399 {
            get {
                return ResourceManager.GetString("Str02399", resourceCulture);
            }
        }
        
        public static string Str02400 {
            get {
                return ResourceManager.GetString("Str02400", resourceCulture);
            }
        }
        
        public static string Str02401 {
            get {
                return ResourceManager.GetString("Str02401", resourceCulture);
            }
        }
        
        public static string Str02402 {
            get {
                return ResourceManager.GetString("Str02402", resourceCulture);
            }
        }
        
        public static string Str02403 {
            get {
                return ResourceManager.GetString("Str02403", resourceCulture);
            }
        }
        
        public static string Str02404 {
            get {
                return ResourceManager.GetString("Str02404", resourceCulture);
            }
        }
        
        public static string Str02405 {
            get {
                return ResourceManager.GetString("Str02405", resourceCulture);
            }
        }
        
        public static string Str02406 {
            get {
                return ResourceManager.GetString("Str02406", resourceCulture);
            }
        }
        
        public static string Str02407 {
            get {
                return ResourceManager.GetString("Str02407", resourceCulture);
            }
        }
        
        public static string Str02408 {
            get {
                return ResourceManager.GetString("Str02408", resourceCulture);
            }
        }
        
        public static string Str02409 {
            get {
                return ResourceManager.GetString("Str02409", resourceCulture);
            }
        }
        
        public static string Str02410 {
            get {
                return ResourceManager.GetString("Str02410", resourceCulture);
            }
        }
        
        public static string Str02411 {
            get {
                return ResourceManager.GetString("Str02411", resourceCulture);
            }
        }
        
        public static string Str02412 {
            get {
                return ResourceManager.GetString("Str02412", resourceCulture);
            }
        }
        
        public static string Str02414 {
            get {
                return ResourceManager.GetString("Str02414", resourceCulture);
            }
        }
        
        public static string Str02416 {
            get {
                return ResourceManager.GetString("Str02416", resourceCulture);
            }
        }
        
        public static string Str02417 {
            get {
                return ResourceManager.GetString("Str02417", resourceCulture);
            }
        }
        
        public static string Str02418 {
            get {
                return ResourceManager.GetString("Str02418", resourceCulture);
            }
        }
        
        public static string Str02419 {
            get {
                return ResourceManager.GetString("Str02419", resourceCulture);
            }
        }
        
        public static string Str02420 {
            get {
                return ResourceManager.GetString("Str02420", resourceCulture);
            }
        }
        
        public static string Str02421 {
            get {
                return ResourceManager.GetString("Str02421", resourceCulture);
            }
        }
        
        public static string Str02422 {
            get {
                return ResourceManager.GetString("Str02422", resourceCulture);
            }
        }
        
        public static string Str02423 {
            get {
                return ResourceManager.GetString("Str02423", resourceCulture);
            }
        }
        
        public static string Str02424 {
            get {
                return ResourceManager.GetString("Str02424", resourceCulture);
            }
        }
        
        public static string Str02425 {
            get {
                return ResourceManager.GetString("Str02425", resourceCulture);
            }
        }
        
        public static string Str02426 {
            get {
                return ResourceManager.GetString("Str02426", resourceCulture);
            }
        }
        
        public static string Str02427 {
            get {
                return ResourceManager.GetString("Str02427", resourceCulture);
            }
        }
        
        public static string Str02428 {
            get {
                return ResourceManager.GetString("Str02428", resourceCulture);
            }
        }
        
        public static string Str02429 {
            get {
                return ResourceManager.GetString("Str02429", resourceCulture);
            }
        }
        
        public static string Str02430 {
            get {
                return ResourceManager.GetString("Str02430", resourceCulture);
            }
        }
        
        public static string Str02431 {
            get {
                return ResourceManager.GetString("Str02431", resourceCulture);
            }
        }
        
        public static string Str02432 {
            get {
                return ResourceManager.GetString("Str02432", resourceCulture);
            }
        }
        
        public static string Str02436 {
            get {
                return ResourceManager.GetString("Str02436", resourceCulture);
            }
        }
        
        public static string Str02443 {
            get {
                return ResourceManager.GetString("Str02443", resourceCulture);
            }
        }
        
        public static string Str02444 {
            get {
                return ResourceManager.GetString("Str02444", resourceCulture);
            }
        }
        
        public static string Str02445 {
            get {
                return ResourceManager.GetString("Str02445", resourceCulture);
            }
        }
        
        public static string Str02455 {
            get {
                return ResourceManager.GetString("Str02455", resourceCulture);
            }
        }
        
        public static string Str02484 {
            get {
                return ResourceManager.GetString("Str02484", resourceCulture);
            }
        }
        
        public static string Str02485 {
            get {
                return ResourceManager.GetString("Str02485", resourceCulture);
            }
        }
        
        public static string Str02486 {
            get {
                return ResourceManager.GetString("Str02486", resourceCulture);
            }
        }
        
        public static string Str02487 {
            get {
                return ResourceManager.GetString("Str02487", resourceCulture);
            }
        }
        
        public static string Str02488 {
            get {
                return ResourceManager.GetString("Str02488", resourceCulture);
            }
        }
        
        public static string Str02489 {
            get {
                return ResourceManager.GetString("Str02489", resourceCulture);
            }
        }
        
        public static string Str02490 {
            get {
                return ResourceManager.GetString("Str02490", resourceCulture);
            }
        }
        
        public static string Str02493 {
            get {
                return ResourceManager.GetString("Str02493", resourceCulture);
            }
        }
        
        public static string Str02494 {
            get {
                return ResourceManager.GetString("Str02494", resourceCulture);
            }
        }
        
        public static string Str02495 {
            get {
                return ResourceManager.GetString("Str02495", resourceCulture);
            }
        }
        
        public static string Str02496 {
            get {
                return ResourceManager.GetString("Str02496", resourceCulture);
            }
        }
        
        public static string Str02497 {
            get {
                return ResourceManager.GetString("Str02497", resourceCulture);
            }
        }
        
        public static string Str02498 {
            get {
                return ResourceManager.GetString("Str02498", resourceCulture);
            }
        }
        
        public static string Str02506 {
            get {
                return ResourceManager.GetString("Str02506", resourceCulture);
            }
        }
        
        public static string Str02507 {
            get {
                return ResourceManager.GetString("Str02507", resourceCulture);
            }
        }
        
        public static string Str02508 {
            get {
                return ResourceManager.GetString("Str02508", resourceCulture);
            }
        }
        
        public static string Str02509 {
            get {
                return ResourceManager.GetString("Str02509", resourceCulture);
            }
        }
        
        public static string Str02529 {
            get {
                return ResourceManager.GetString("Str02529", resourceCulture);
            }
        }
        
        public static string Str02547 {
            get {
                return ResourceManager.GetString("Str02547", resourceCulture);
            }
        }
        
        public static string Str02600 {
            get {
                return ResourceManager.GetString("Str02600", resourceCulture);
            }
        }
        
        public static string Str02620 {
            get {
                return ResourceManager.GetString("Str02620", resourceCulture);
            }
        }
        
        public static string Str02623 {
            get {
                return ResourceManager.GetString("Str02623", resourceCulture);
            }
        }
        
        public static string Str02625 {
            get {
                return ResourceManager.GetString("Str02625", resourceCulture);
            }
        }
        
        public static string Str02626 {
            get {
                return ResourceManager.GetString("Str02626", resourceCulture);
            }
        }
        
        public static string Str02627 {
            get {
                return ResourceManager.GetString("Str02627", resourceCulture);
            }
        }
        
        public static string Str02630 {
            get {
                return ResourceManager.GetString("Str02630", resourceCulture);
            }
        }
        
        public static string Str02631 {
            get {
                return ResourceManager.GetString("Str02631", resourceCulture);
            }
        }
        
        public static string Str02632 {
            get {
                return ResourceManager.GetString("Str02632", resourceCulture);
            }
        }
        
        public static string Str02633 {
            get {
                return ResourceManager.GetString("Str02633", resourceCulture);
            }
        }
        
        public static string Str02634 {
            get {
                return ResourceManager.GetString("Str02634", resourceCulture);
            }
        }
        
        public static string Str02635 {
            get {
                return ResourceManager.GetString("Str02635", resourceCulture);
            }
        }
        
        public static string Str02636 {
            get {
                return ResourceManager.GetString("Str02636", resourceCulture);
            }
        }
        
        public static string Str02637 {
            get {
                return ResourceManager.GetString("Str02637", resourceCulture);
            }
        }
        
        public static string Str02638 {
            get {
                return ResourceManager.GetString("Str02638", resourceCulture);
            }
        }
        
        public static string Str02639 {
            get {
                return ResourceManager.GetString("Str02639", resourceCulture);
            }
        }
        
        public static string Str02640 {
            get {
                return ResourceManager.GetString("Str02640", resourceCulture);
            }
        }
        
        public static string Str02641 {
            get {
                return ResourceManager.GetString("Str02641", resourceCulture);
            }
        }
        
        public static string Str02642 {
            get {
                return ResourceManager.GetString("Str02642", resourceCulture);
            }
        }
        
        public static string Str02643 {
            get {
                return ResourceManager.GetString("Str02643", resourceCulture);
            }
        }
        
        public static string Str02644 {
            get {
                return ResourceManager.GetString("Str02644", resourceCulture);
            }
        }
        
        public static string Str02645 {
            get {
                return ResourceManager.GetString("Str02645", resourceCulture);
            }
        }
        
        public static string Str02647 {
            get {
                return ResourceManager.GetString("Str02647", resourceCulture);
            }
        }
        
        public static string Str02648 {
            get {
                return ResourceManager.GetString("Str02648", resourceCulture);
            }
        }
        
        public static string Str02649 {
            get {
                return ResourceManager.GetString("Str02649", resourceCulture);
            }
        }
        
        public static string Str02650 {
            get {
                return ResourceManager.GetString("Str02650", resourceCulture);
            }
        }
        
        public static string Str02651 {
            get {
                return ResourceManager.GetString("Str02651", resourceCulture);
            }
        }
        
        public static string Str02652 {
            get {
                return ResourceManager.GetString("Str02652", resourceCulture);
            }
        }
        
        public static string Str02653 {
            get {
                return ResourceManager.GetString("Str02653", resourceCulture);
            }
        }
        
        public static string Str02654 {
            get {
                return ResourceManager.GetString("Str02654", resourceCulture);
            }
        }
        
        public static string Str02655 {
            get {
                return ResourceManager.GetString("Str02655", resourceCulture);
            }
        }
        
        public static string Str02656 {
            get {
                return ResourceManager.GetString("Str02656", resourceCulture);
            }
        }
        
        public static string Str02657 {
            get {
                return ResourceManager.GetString("Str02657", resourceCulture);
            }
        }
        
        public static string Str02658 {
            get {
                return ResourceManager.GetString("Str02658", resourceCulture);
            }
        }
        
        public static string Str02659 {
            get {
                return ResourceManager.GetString("Str02659", resourceCulture);
            }
        }
        
        public static string Str02660 {
            get {
                return ResourceManager.GetString("Str02660", resourceCulture);
            }
        }
        
        public static string Str02661 {
            get {
                return ResourceManager.GetString("Str02661", resourceCulture);
            }
        }
        
        public static string Str02662 {
            get {
                return ResourceManager.GetString("Str02662", resourceCulture);
            }
        }
        
        public static string Str02663 {
            get {
                return ResourceManager.GetString("Str02663", resourceCulture);
            }
        }
        
        public static string Str02664 {
            get {
                return ResourceManager.GetString("Str02664", resourceCulture);
            }
        }
        
        public static string Str02665 {
            get {
                return ResourceManager.GetString("Str02665", resourceCulture);
            }
        }
        
        public static string Str02666 {
            get {
                return ResourceManager.GetString("Str02666", resourceCulture);
            }
        }
        
        public static string Str02667 {
            get {
                return ResourceManager.GetString("Str02667", resourceCulture);
            }
        }
        
        public static string Str02668 {
            get {
                return ResourceManager.GetString("Str02668", resourceCulture);
            }
        }
        
        public static string Str02670 {
            get {
                return ResourceManager.GetString("Str02670", resourceCulture);
            }
        }
        
        public static string Str02671 {
            get {
                return ResourceManager.GetString("Str02671", resourceCulture);
            }
        }
        
        public static string Str02672 {
            get {
                return ResourceManager.GetString("Str02672", resourceCulture);
            }
        }
        
        public static string Str02673 {
            get {
                return ResourceManager.GetString("Str02673", resourceCulture);
            }
        }
        
        public static string Str02683 {
            get {
                return ResourceManager.GetString("Str02683", resourceCulture);
            }
        }
        
        public static string Str02693 {
            get {
                return ResourceManager.GetString("Str02693", resourceCulture);
            }
        }
        
        public static string Str02695 {
            get {
                return ResourceManager.GetString("Str02695", resourceCulture);
            }
        }
        
        public static string Str02696 {
            get {
                return ResourceManager.GetString("Str02696", resourceCulture);
            }
        }
        
        public static string Str02697 {
            get {
                return ResourceManager.GetString("Str02697", resourceCulture);
            }
        }
        
        public static string Str02698 {
            get {
                return ResourceManager.GetString("Str02698", resourceCulture);
            }
        }
        
        public static string Str02699 {
            get {
                return ResourceManager.GetString("Str02699", resourceCulture);
            }
        }
        
        public static string Str02700 {
            get {
                return ResourceManager.GetString("Str02700", resourceCulture);
            }
        }
        
        public static string Str02701 {
            get {
                return ResourceManager.GetString("Str02701", resourceCulture);
            }
        }
        
        public static string Str02714 {
            get {
                return ResourceManager.GetString("Str02714", resourceCulture);
            }
        }
        
        public static string Str02715 {
            get {
                return ResourceManager.GetString("Str02715", resourceCulture);
            }
        }
        
        public static string Str02716 {
            get {
                return ResourceManager.GetString("Str02716", resourceCulture);
            }
        }
        
        public static string Str02717 {
            get {
                return ResourceManager.GetString("Str02717", resourceCulture);
            }
        }
        
        public static string Str02718 {
            get {
                return ResourceManager.GetString("Str02718", resourceCulture);
            }
        }
        
        public static string Str02719 {
            get {
                return ResourceManager.GetString("Str02719", resourceCulture);
            }
        }
        
        public static string Str02720 {
            get {
                return ResourceManager.GetString("Str02720", resourceCulture);
            }
        }
        
        public static string Str02721 {
            get {
                return ResourceManager.GetString("Str02721", resourceCulture);
            }
        }
        
        public static string Str02722 {
            get {
                return ResourceManager.GetString("Str02722", resourceCulture);
            }
        }
        
        public static string Str02723 {
            get {
                return ResourceManager.GetString("Str02723", resourceCulture);
            }
        }
        
        public static string Str02724 {
            get {
                return ResourceManager.GetString("Str02724", resourceCulture);
            }
        }
        
        public static string Str02725 {
            get {
                return ResourceManager.GetString("Str02725", resourceCulture);
            }
        }
        
        public static string Str02726 {
            get {
                return ResourceManager.GetString("Str02726", resourceCulture);
            }
        }
        
        public static string Str02727 {
            get {
                return ResourceManager.GetString("Str02727", resourceCulture);
            }
        }
        
        public static string Str02728 {
            get {
                return ResourceManager.GetString("Str02728", resourceCulture);
            }
        }
        
        public static string Str02729 {
            get {
                return ResourceManager.GetString("Str02729", resourceCulture);
            }
        }
        
        public static string Str02730 {
            get {
                return ResourceManager.GetString("Str02730", resourceCulture);
            }
        }
        
        public static string Str02731 {
            get {
                return ResourceManager.GetString("Str02731", resourceCulture);
            }
        }
        
        public static string Str02732 {
            get {
                return ResourceManager.GetString("Str02732", resourceCulture);
            }
        }
        
        public static string Str02733 {
            get {
                return ResourceManager.GetString("Str02733", resourceCulture);
            }
        }
        
        public static string Str02734 {
            get {
                return ResourceManager.GetString("Str02734", resourceCulture);
            }
        }
        
        public static string Str02735 {
            get {
                return ResourceManager.GetString("Str02735", resourceCulture);
            }
        }
        
        public static string Str02736 {
            get {
                return ResourceManager.GetString("Str02736", resourceCulture);
            }
        }
        
        public static string Str02737 {
            get {
                return ResourceManager.GetString("Str02737", resourceCulture);
            }
        }
        
        public static string Str02738 {
            get {
                return ResourceManager.GetString("Str02738", resourceCulture);
            }
        }
        
        public static string Str02739 {
            get {
                return ResourceManager.GetString("Str02739", resourceCulture);
            }
        }
        
        public static string Str02740 {
            get {
                return ResourceManager.GetString("Str02740", resourceCulture);
            }
        }
        
        public static string Str02741 {
            get {
                return ResourceManager.GetString("Str02741", resourceCulture);
            }
        }
        
        public static string Str02742 {
            get {
                return ResourceManager.GetString("Str02742", resourceCulture);
            }
        }
        
        public static string Str02743 {
            get {
                return ResourceManager.GetString("Str02743", resourceCulture);
            }
        }
        
        public static string Str02744 {
            get {
                return ResourceManager.GetString("Str02744", resourceCulture);
            }
        }
        
        public static string Str02745 {
            get {
                return ResourceManager.GetString("Str02745", resourceCulture);
            }
        }
        
        public static string Str02746 {
            get {
                return ResourceManager.GetString("Str02746", resourceCulture);
            }
        }
        
        public static string Str02747 {
            get {
                return ResourceManager.GetString("Str02747", resourceCulture);
            }
        }
        
        public static string Str02748 {
            get {
                return ResourceManager.GetString("Str02748", resourceCulture);
            }
        }
        
        public static string Str02749 {
            get {
                return ResourceManager.GetString("Str02749", resourceCulture);
            }
        }
        
        public static string Str02750 {
            get {
                return ResourceManager.GetString("Str02750", resourceCulture);
            }
        }
        
        public static string Str02751 {
            get {
                return ResourceManager.GetString("Str02751", resourceCulture);
            }
        }
        
        public static string Str02752 {
            get {
                return ResourceManager.GetString("Str02752", resourceCulture);
            }
        }
        
        public static string Str02753 {
            get {
                return ResourceManager.GetString("Str02753", resourceCulture);
            }
        }
        
        public static string Str02756 {
            get {
                return ResourceManager.GetString("Str02756", resourceCulture);
            }
        }
        
        public static string Str02757 {
            get {
                return ResourceManager.GetString("Str02757", resourceCulture);
            }
        }
        
        public static string Str02758 {
            get {
                return ResourceManager.GetString("Str02758", resourceCulture);
            }
        }
        
        public static string Str02759 {
            get {
                return ResourceManager.GetString("Str02759", resourceCulture);
            }
        }
        
        public static string Str02774 {
            get {
                return ResourceManager.GetString("Str02774", resourceCulture);
            }
        }
        
        public static string Str02775 {
            get {
                return ResourceManager.GetString("Str02775", resourceCulture);
            }
        }
        
        public static string Str02776 {
            get {
                return ResourceManager.GetString("Str02776", resourceCulture);
            }
        }
        
        public static string Str02777 {
            get {
                return ResourceManager.GetString("Str02777", resourceCulture);
            }
        }
        
        public static string Str02778 {
            get {
                return ResourceManager.GetString("Str02778", resourceCulture);
            }
        }
        
        public static string Str02779 {
            get {
                return ResourceManager.GetString("Str02779", resourceCulture);
            }
        }
        
        public static string Str02780 {
            get {
                return ResourceManager.GetString("Str02780", resourceCulture);
            }
        }
        
        public static string Str02781 {
            get {
                return ResourceManager.GetString("Str02781", resourceCulture);
            }
        }
        
        public static string Str02782 {
            get {
                return ResourceManager.GetString("Str02782", resourceCulture);
            }
        }
        
        public static string Str02783 {
            get {
                return ResourceManager.GetString("Str02783", resourceCulture);
            }
        }
        
        public static string Str02784 {
            get {
                return ResourceManager.GetString("Str02784", resourceCulture);
            }
        }
        
        public static string Str02785 {
            get {
                return ResourceManager.GetString("Str02785", resourceCulture);
            }
        }
        
        public static string Str02786 {
            get {
                return ResourceManager.GetString("Str02786", resourceCulture);
            }
        }
        
        public static string Str02787 {
            get {
                return ResourceManager.GetString("Str02787", resourceCulture);
            }
        }
        
        public static string Str02788 {
            get {
                return ResourceManager.GetString("Str02788", resourceCulture);
            }
        }
        
        public static string Str02789 {
            get {
                return ResourceManager.GetString("Str02789", resourceCulture);
            }
        }
        
        public static string Str02790 {
            get {
                return ResourceManager.GetString("Str02790", resourceCulture);
            }
        }
        
        public static string Str02791 {
            get {
                return ResourceManager.GetString("Str02791", resourceCulture);
            }
        }
        
        public static string Str02792 {
            get {
                return ResourceManager.GetString("Str02792", resourceCulture);
            }
        }
        
        public static string Str02793 {
            get {
                return ResourceManager.GetString("Str02793", resourceCulture);
            }
        }
        
        public static string Str02794 {
            get {
                return ResourceManager.GetString("Str02794", resourceCulture);
            }
        }
        
        public static string Str02795 {
            get {
                return ResourceManager.GetString("Str02795", resourceCulture);
            }
        }
        
        public static string Str02796 {
            get {
                return ResourceManager.GetString("Str02796", resourceCulture);
            }
        }
        
        public static string Str02797 {
            get {
                return ResourceManager.GetString("Str02797", resourceCulture);
            }
        }
        
        public static string Str02798 {
            get {
                return ResourceManager.GetString("Str02798", resourceCulture);
            }
        }
    }
}
