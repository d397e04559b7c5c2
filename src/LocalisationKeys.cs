/// <summary>
/// Holds the text keys for localised strings as public compile-time string constants, with no state
/// and no methods, so no call order matters. Each value is a group prefix and an entry name joined
/// by exactly one dot, and the field name is that same text with the dot replaced by an underscore:
/// "Fire.LetGo" becomes Fire_LetGo, and "DriverAttributes.2PeopleHit" becomes
/// DriverAttributes_2PeopleHit. Entries run in ordinal (code-point) order of their values, not
/// culture order. Because every member is const, the C# compiler copies each value into every place
/// that reads it, so an assembly that references this class only sees a changed value after it is
/// rebuilt. The class is not static, but const members can only be reached through the type name,
/// never through an instance.
/// </summary>
public class LocalisationKeys
{
    /// <summary>
    /// Android is the first prefix because, in ordinal order, "Android" sorts before "Apple" ('n'
    /// 0x6E is below 'p' 0x70). New entries should keep that byte-wise order and the
    /// dot-to-underscore naming, so a field can always be found from its value and the reverse. The
    /// compiler rejects two fields with the same name, but it will accept two fields that share one
    /// value, so each new value has to be checked against the whole list.
    /// </summary>
    public const string Android_Okay = "Android.Okay";
    public const string Android_StoragePermissionTitle = "Android.StoragePermissionTitle";
    /// <summary>
    /// The part after "Apple." is spelled exactly like Apple's Info.plist key names
    /// (CFBundleDisplayName, NSCalendarsUsageDescription and the others), case included. Changing
    /// the case or spelling gives a different string under ordinal comparison, so it would stop
    /// matching anything keyed on the current text.
    /// </summary>
    public const string Apple_CFBundleDisplayName = "Apple.CFBundleDisplayName";
    public const string Apple_CFBundleName = "Apple.CFBundleName";
    public const string Apple_NSCalendarsUsageDescription = "Apple.NSCalendarsUsageDescription";
    public const string Apple_NSLocationAlwaysUsageDescription = "Apple.NSLocationAlwaysUsageDescription";
    public const string Apple_NSLocationWhenInUseUsageDescription = "Apple.NSLocationWhenInUseUsageDescription";
    public const string Apple_NSPhotoLibraryUsageDescription = "Apple.NSPhotoLibraryUsageDescription";
    /// <summary>
    /// The three ApproachingCarScene keys differ only in the word before "Button". Sorted by value,
    /// they come out as Fire, Stun, Yell.
    /// </summary>
    public const string ApproachingCarScene_FireButton = "ApproachingCarScene.FireButton";
    public const string ApproachingCarScene_StunButton = "ApproachingCarScene.StunButton";
    public const string ApproachingCarScene_YellButton = "ApproachingCarScene.YellButton";
    /// <summary>
    /// The three feedback levels sort by value as Bad, Good, Medium, which is alphabetical, not an
    /// order from worst to best. Code that needs a ranking cannot take it from the order of
    /// declaration.
    /// </summary>
    public const string ApproachingMinigame_BadFeedback = "ApproachingMinigame.BadFeedback";
    public const string ApproachingMinigame_GoodFeedback = "ApproachingMinigame.GoodFeedback";
    public const string ApproachingMinigame_MediumFeedback = "ApproachingMinigame.MediumFeedback";
    /// <summary>
    /// CharacterSelectScreen has only a button key and a title key. Because comparison is by code
    /// point, "Button" sorts ahead of "Title" ('B' 0x42 is below 'T' 0x54).
    /// </summary>
    public const string CharacterSelectScreen_Button = "CharacterSelectScreen.Button";
    public const string CharacterSelectScreen_Title = "CharacterSelectScreen.Title";
    /// <summary>
    /// "Cosmetic" and "CosmeticButton" are two separate prefixes. "Cosmetic.MissOut" sorts first
    /// because '.' (0x2E) is below 'B' (0x42), which keeps every "Cosmetic." key together ahead of
    /// the longer prefix.
    /// </summary>
    public const string Cosmetic_MissOut = "Cosmetic.MissOut";
    public const string CosmeticButton_Swap = "CosmeticButton.Swap";
    /// <summary>
    /// CrossPromotion comes after both Cosmetic prefixes because "Cr" follows "Co" ('r' 0x72 is
    /// above 'o' 0x6F).
    /// </summary>
    public const string CrossPromotion_PlayNow = "CrossPromotion.PlayNow";
    /// <summary>
    /// The DriverAttribute group starts with AKnownBankRobber ahead of AboveSpeedLimit because
    /// ordinal order compares 'K' (0x4B) with 'b' (0x62). A culture-aware, case-insensitive sort
    /// would swap them, so re-sorting this list with such a comparer would change the order here
    /// without changing any key.
    /// </summary>
    public const string DriverAttribute_AKnownBankRobber = "DriverAttribute.AKnownBankRobber";
    public const string DriverAttribute_AboveSpeedLimit = "DriverAttribute.AboveSpeedLimit";
    public const string DriverAttribute_AllDocumentsInOrder = "DriverAttribute.AllDocumentsInOrder";
    public const string DriverAttribute_Apologetic = "DriverAttribute.Apologetic";
    public const string DriverAttribute_AreYouCrazy = "DriverAttribute.AreYouCrazy";
    /// <summary>
    /// The trailing 1 and 2 are plain characters of the key, not indexes the class can read.
    /// Building these names from a counter only matches if the number is written without padding,
    /// as "ArrestTaxi1", never "ArrestTaxi01".
    /// </summary>
    public const string DriverAttribute_ArrestTaxi1 = "DriverAttribute.ArrestTaxi1";
    public const string DriverAttribute_ArrestTaxi2 = "DriverAttribute.ArrestTaxi2";
    public const string DriverAttribute_ArrestingThemWasABitHarsh = "DriverAttribute.ArrestingThemWasABitHarsh";
    public const string DriverAttribute_BeingVeryAggressive = "DriverAttribute.BeingVeryAggressive";
    public const string DriverAttribute_BelowSpeedLimit = "DriverAttribute.BelowSpeedLimit";
    public const string DriverAttribute_BreaksNotWorking = "DriverAttribute.BreaksNotWorking";
    public const string DriverAttribute_BrokenExhaust = "DriverAttribute.BrokenExhaust";
    public const string DriverAttribute_CarIsMakingBadNoises = "DriverAttribute.CarIsMakingBadNoises";
    public const string DriverAttribute_CarIsVeryOverloaded = "DriverAttribute.CarIsVeryOverloaded";
    public const string DriverAttribute_CarOnFire = "DriverAttribute.CarOnFire";
    public const string DriverAttribute_CarWasOnFire = "DriverAttribute.CarWasOnFire";
    public const string DriverAttribute_ChildrenOnBoard = "DriverAttribute.ChildrenOnBoard";
    public const string DriverAttribute_ClaimsHeDoesntNeedInsurance = "DriverAttribute.ClaimsHeDoesntNeedInsurance";
    public const string DriverAttribute_ClaimsTheBlackSmokeIsFine = "DriverAttribute.ClaimsTheBlackSmokeIsFine";
    public const string DriverAttribute_ClaimsTheyDontNeedLicense = "DriverAttribute.ClaimsTheyDontNeedLicense";
    public const string DriverAttribute_DidntNoticeHazardLightsWereOn = "DriverAttribute.DidntNoticeHazardLightsWereOn";
    public const string DriverAttribute_DidntNoticeTheFire = "DriverAttribute.DidntNoticeTheFire";
    public const string DriverAttribute_DrivingCarefully = "DriverAttribute.DrivingCarefully";
    public const string DriverAttribute_DrivingVeryCarefully = "DriverAttribute.DrivingVeryCarefully";
    public const string DriverAttribute_DrivingWayUnderTheSpeedLimit = "DriverAttribute.DrivingWayUnderTheSpeedLimit";
    public const string DriverAttribute_DrivingWithoutALicense = "DriverAttribute.DrivingWithoutALicense";
    public const string DriverAttribute_ExpiredDrivingLicense = "DriverAttribute.ExpiredDrivingLicense";
    public const string DriverAttribute_FairEnough = "DriverAttribute.FairEnough";
    public const string DriverAttribute_GoodArrest = "DriverAttribute.GoodArrest";
    public const string DriverAttribute_GoodCall = "DriverAttribute.GoodCall";
    public const string DriverAttribute_GoodShoutThatWasDangerous = "DriverAttribute.GoodShoutThatWasDangerous";
    public const string DriverAttribute_GreatArrest = "DriverAttribute.GreatArrest";
    public const string DriverAttribute_GreatDriver = "DriverAttribute.GreatDriver";
    public const string DriverAttribute_GreatWork = "DriverAttribute.GreatWork";
    public const string DriverAttribute_HadDocumentsReady = "DriverAttribute.HadDocumentsReady";
    public const string DriverAttribute_HardWorkingTaxiDriver = "DriverAttribute.HardWorkingTaxiDriver";
    public const string DriverAttribute_HasAFlatTyre = "DriverAttribute.HasAFlatTyre";
    public const string DriverAttribute_HasAnAppointment = "DriverAttribute.HasAnAppointment";
    public const string DriverAttribute_HasBeenWarnedAboutItPreviously = "DriverAttribute.HasBeenWarnedAboutItPreviously";
    public const string DriverAttribute_HazardLightsStuckOn = "DriverAttribute.HazardLightsStuckOn";
    public const string DriverAttribute_HazardsOnForNoReason = "DriverAttribute.HazardsOnForNoReason";
    public const string DriverAttribute_HeWasTryingToPullOver = "DriverAttribute.HeWasTryingToPullOver";
    public const string DriverAttribute_Headlights = "DriverAttribute.Headlights";
    /// <summary>
    /// HopeTheyAreOkay and IHopeTheyAreOkay further down are two separate keys, with two separate
    /// values. Merging or renaming either one changes which string a reader gets.
    /// </summary>
    public const string DriverAttribute_HopeTheyAreOkay = "DriverAttribute.HopeTheyAreOkay";
    public const string DriverAttribute_HopeTheyArentLate = "DriverAttribute.HopeTheyArentLate";
    public const string DriverAttribute_HopeTheyBuyDoughnuts = "DriverAttribute.HopeTheyBuyDoughnuts";
    public const string DriverAttribute_HopeTheyGetAGoodDeal = "DriverAttribute.HopeTheyGetAGoodDeal";
    public const string DriverAttribute_HopeTheyHaveAGoodDay = "DriverAttribute.HopeTheyHaveAGoodDay";
    /// <summary>
    /// Starting this value with "IHope" puts it after every "Hope" entry and before "IsABitLost":
    /// 'H' (0x48) is below 's' (0x73) at the second character.
    /// </summary>
    public const string DriverAttribute_IHopeTheyAreOkay = "DriverAttribute.IHopeTheyAreOkay";
    public const string DriverAttribute_IsABitLost = "DriverAttribute.IsABitLost";
    public const string DriverAttribute_IsHoldingSomeoneHostage = "DriverAttribute.IsHoldingSomeoneHostage";
    public const string DriverAttribute_ItsACompanyVan = "DriverAttribute.ItsACompanyVan";
    public const string DriverAttribute_ItsJustAKid = "DriverAttribute.ItsJustAKid";
    public const string DriverAttribute_JustDroppedOffACustomer = "DriverAttribute.JustDroppedOffACustomer";
    public const string DriverAttribute_LovesDrivingTaxis = "DriverAttribute.LovesDrivingTaxis";
    public const string DriverAttribute_MissingWheel = "DriverAttribute.MissingWheel";
    public const string DriverAttribute_NeverBeenInAnAccident = "DriverAttribute.NeverBeenInAnAccident";
    public const string DriverAttribute_NewCar = "DriverAttribute.NewCar";
    public const string DriverAttribute_NoInsurance = "DriverAttribute.NoInsurance";
    public const string DriverAttribute_NoSeatbelt = "DriverAttribute.NoSeatbelt";
    public const string DriverAttribute_NotDrivingCarefully = "DriverAttribute.NotDrivingCarefully";
    public const string DriverAttribute_NotNearlyEnough = "DriverAttribute.NotNearlyEnough";
    public const string DriverAttribute_NotRoadLegal = "DriverAttribute.NotRoadLegal";
    public const string DriverAttribute_OffToWork = "DriverAttribute.OffToWork";
    public const string DriverAttribute_OnADrivingLesson = "DriverAttribute.OnADrivingLesson";
    public const string DriverAttribute_OnTheirWayHome = "DriverAttribute.OnTheirWayHome";
    public const string DriverAttribute_OnTheirWayToGetItRepaired = "DriverAttribute.OnTheirWayToGetItRepaired";
    public const string DriverAttribute_OnlyAFine = "DriverAttribute.OnlyAFine";
    public const string DriverAttribute_OutShopping = "DriverAttribute.OutShopping";
    public const string DriverAttribute_PhewWeGotThem = "DriverAttribute.PhewWeGotThem";
    public const string DriverAttribute_RunningFromTheCops = "DriverAttribute.RunningFromTheCops";
    public const string DriverAttribute_ServiceVehicle = "DriverAttribute.ServiceVehicle";
    public const string DriverAttribute_ShouldHaveFinedThem = "DriverAttribute.ShouldHaveFinedThem";
    public const string DriverAttribute_StolenCar = "DriverAttribute.StolenCar";
    /// <summary>
    /// The all-capitals spelling is part of the key. Under ordinal comparison "THEYHAVEAGUN" and
    /// any mixed-case form are different strings, and this one sorts before "ThankGodWeCaughtThem"
    /// because 'H' (0x48) is below 'h' (0x68).
    /// </summary>
    public const string DriverAttribute_THEYHAVEAGUN = "DriverAttribute.THEYHAVEAGUN";
    public const string DriverAttribute_ThankGodWeCaughtThem = "DriverAttribute.ThankGodWeCaughtThem";
    public const string DriverAttribute_ThankGodWeGotThem = "DriverAttribute.ThankGodWeGotThem";
    public const string DriverAttribute_ThatWasABitHarsh = "DriverAttribute.ThatWasABitHarsh";
    /// <summary>
    /// ThatWasABitHarsh, ThatWasHarsh and ArrestingThemWasABitHarsh are three separate keys with
    /// similar wording. Each value is unique, so none can stand in for another in a lookup.
    /// </summary>
    public const string DriverAttribute_ThatWasHarsh = "DriverAttribute.ThatWasHarsh";
    public const string DriverAttribute_ThatWasTooFar = "DriverAttribute.ThatWasTooFar";
    public const string DriverAttribute_ThatWasntEnough = "DriverAttribute.ThatWasntEnough";
    public const string DriverAttribute_TheyAreDoingGreat = "DriverAttribute.TheyAreDoingGreat";
    public const string DriverAttribute_TheyAreEnRouteToAGarage = "DriverAttribute.TheyAreEnRouteToAGarage";
    public const string DriverAttribute_TheyGotOffLightly = "DriverAttribute.TheyGotOffLightly";
    public const string DriverAttribute_TheyHadBetterGetItFixed = "DriverAttribute.TheyHadBetterGetItFixed";
    public const string DriverAttribute_TheySeemTerrified = "DriverAttribute.TheySeemTerrified";
    public const string DriverAttribute_TheyWerePrepared = "DriverAttribute.TheyWerePrepared";
    public const string DriverAttribute_TryingToDriveToWork = "DriverAttribute.TryingToDriveToWork";
    public const string DriverAttribute_UsingAnExpiredLicense = "DriverAttribute.UsingAnExpiredLicense";
    public const string DriverAttribute_VanWasOnFire = "DriverAttribute.VanWasOnFire";
    public const string DriverAttribute_VariousIssuesWithTheVan = "DriverAttribute.VariousIssuesWithTheVan";
    public const string DriverAttribute_VeryKindOfYou = "DriverAttribute.VeryKindOfYou";
    public const string DriverAttribute_WantedForMurder = "DriverAttribute.WantedForMurder";
    public const string DriverAttribute_WasDealingWithAbusiveCustomer = "DriverAttribute.WasDealingWithAbusiveCustomer";
    public const string DriverAttribute_WasLookingForSomewhereToPullOver = "DriverAttribute.WasLookingForSomewhereToPullOver";
    public const string DriverAttribute_WasNotTryingToGetThemFixed = "DriverAttribute.WasNotTryingToGetThemFixed";
    public const string DriverAttribute_WasTryingToPullOverToCallTheCops = "DriverAttribute.WasTryingToPullOverToCallTheCops";
    public const string DriverAttribute_WhatIsWrongWithYou = "DriverAttribute.WhatIsWrongWithYou";
    public const string DriverAttribute_WhatWasThatFor = "DriverAttribute.WhatWasThatFor";
    public const string DriverAttribute_WhatWereTheyThinking = "DriverAttribute.WhatWereTheyThinking";
    public const string DriverAttribute_WhatWereYouThinking = "DriverAttribute.WhatWereYouThinking";
    public const string DriverAttribute_WhyWouldYouLetThemGo = "DriverAttribute.WhyWouldYouLetThemGo";
    public const string DriverAttribute_WorksNearThePoliceStation = "DriverAttribute.WorksNearThePoliceStation";
    public const string DriverAttribute_YouLetThemGo = "DriverAttribute.YouLetThemGo";
    public const string DriverAttribute_YouWentEasyOnThem = "DriverAttribute.YouWentEasyOnThem";
    /// <summary>
    /// DriverAttributes, with a final 's', is a separate prefix from DriverAttribute. All of its
    /// keys come after the singular group because "DriverAttribute." is compared with
    /// "DriverAttributes" and '.' (0x2E) is below 's' (0x73). A field name may have a digit right
    /// after the underscore, as in DriverAttributes_2PeopleHit, because a C# identifier only must
    /// not begin with a digit.
    /// </summary>
    public const string DriverAttributes_2PeopleHit = "DriverAttributes.2PeopleHit";
    /// <summary>
    /// Digits sort before letters in ordinal order ('2' is 0x32, 'A' is 0x41), which is why
    /// 2PeopleHit and 2Weeks open this group.
    /// </summary>
    public const string DriverAttributes_2Weeks = "DriverAttributes.2Weeks";
    public const string DriverAttributes_AccidentDamage = "DriverAttributes.AccidentDamage";
    public const string DriverAttributes_Agitated = "DriverAttributes.Agitated";
    public const string DriverAttributes_AlcoholUnderCounter = "DriverAttributes.AlcoholUnderCounter";
    public const string DriverAttributes_AllUnpaid = "DriverAttributes.AllUnpaid";
    public const string DriverAttributes_BabyOnBoard = "DriverAttributes.BabyOnBoard";
    public const string DriverAttributes_BankRob = "DriverAttributes.BankRob";
    public const string DriverAttributes_BannedDangerous = "DriverAttributes.BannedDangerous";
    public const string DriverAttributes_BloodOnHands = "DriverAttributes.BloodOnHands";
    public const string DriverAttributes_BookedForRepair = "DriverAttributes.BookedForRepair";
    public const string DriverAttributes_BrokenGlassWheels = "DriverAttributes.BrokenGlassWheels";
    public const string DriverAttributes_Burglar = "DriverAttributes.Burglar";
    public const string DriverAttributes_CantBelieve = "DriverAttributes.CantBelieve";
    /// <summary>
    /// Digits inside names such as Carrying9, Insuredfor4, Kidnapped30 and WantedFor3 are literal
    /// text in the key. Nothing in this class parses them, so changing a number means changing both
    /// the value and the field name.
    /// </summary>
    public const string DriverAttributes_Carrying9 = "DriverAttributes.Carrying9";
    public const string DriverAttributes_ColourBlind = "DriverAttributes.ColourBlind";
    public const string DriverAttributes_ComingRightAtYou = "DriverAttributes.ComingRightAtYou";
    public const string DriverAttributes_Concert = "DriverAttributes.Concert";
    public const string DriverAttributes_Convicted = "DriverAttributes.Convicted";
    public const string DriverAttributes_CouldHaveFined = "DriverAttributes.CouldHaveFined";
    public const string DriverAttributes_CutleryThief = "DriverAttributes.CutleryThief";
    public const string DriverAttributes_DangerousDriving = "DriverAttributes.DangerousDriving";
    public const string DriverAttributes_DangerousWhileBanned = "DriverAttributes.DangerousWhileBanned";
    public const string DriverAttributes_DidntSee = "DriverAttributes.DidntSee";
    public const string DriverAttributes_DifferentOwner = "DriverAttributes.DifferentOwner";
    public const string DriverAttributes_DirtyPlate = "DriverAttributes.DirtyPlate";
    public const string DriverAttributes_EmergencyCallout = "DriverAttributes.EmergencyCallout";
    public const string DriverAttributes_EyeSurgery = "DriverAttributes.EyeSurgery";
    public const string DriverAttributes_FakePassports = "DriverAttributes.FakePassports";
    public const string DriverAttributes_FakeTow = "DriverAttributes.FakeTow";
    public const string DriverAttributes_FantasticWork = "DriverAttributes.FantasticWork";
    public const string DriverAttributes_FeatherDusters = "DriverAttributes.FeatherDusters";
    /// <summary>
    /// Flatbed1, Flatbed2 and FlatbedPresent share a stem. The numbered ones sort first because '1'
    /// (0x31) is below 'P' (0x50).
    /// </summary>
    public const string DriverAttributes_Flatbed1 = "DriverAttributes.Flatbed1";
    public const string DriverAttributes_Flatbed2 = "DriverAttributes.Flatbed2";
    public const string DriverAttributes_FlatbedPresent = "DriverAttributes.FlatbedPresent";
    public const string DriverAttributes_Fraudster = "DriverAttributes.Fraudster";
    public const string DriverAttributes_FriendlyIceCream = "DriverAttributes.FriendlyIceCream";
    public const string DriverAttributes_FriendsCar = "DriverAttributes.FriendsCar";
    public const string DriverAttributes_FullOfMerch = "DriverAttributes.FullOfMerch";
    public const string DriverAttributes_Funeral = "DriverAttributes.Funeral";
    public const string DriverAttributes_GoodStuff = "DriverAttributes.GoodStuff";
    public const string DriverAttributes_GunOutWindow = "DriverAttributes.GunOutWindow";
    /// <summary>
    /// The HeadlightInfo series is numbered 2 to 4, and ServiceInfo further down has only 2. Code
    /// that builds these keys from a number must produce these digits exactly.
    /// </summary>
    public const string DriverAttributes_HeadlightInfo2 = "DriverAttributes.HeadlightInfo2";
    public const string DriverAttributes_HeadlightInfo3 = "DriverAttributes.HeadlightInfo3";
    public const string DriverAttributes_HeadlightInfo4 = "DriverAttributes.HeadlightInfo4";
    public const string DriverAttributes_HideAttempt = "DriverAttributes.HideAttempt";
    public const string DriverAttributes_HitAndRun = "DriverAttributes.HitAndRun";
    public const string DriverAttributes_IceCreamKidnapper = "DriverAttributes.IceCreamKidnapper";
    public const string DriverAttributes_IceCreamRestricted = "DriverAttributes.IceCreamRestricted";
    public const string DriverAttributes_InARush = "DriverAttributes.InARush";
    public const string DriverAttributes_InjuredDogs = "DriverAttributes.InjuredDogs";
    /// <summary>
    /// Insuredfor4 has a lower-case "for", so it must be spelled that way wherever the key is used.
    /// It sorts after InjuredDogs because "Ins" follows "Inj".
    /// </summary>
    public const string DriverAttributes_Insuredfor4 = "DriverAttributes.Insuredfor4";
    public const string DriverAttributes_JusticeBeaver = "DriverAttributes.JusticeBeaver";
    public const string DriverAttributes_JusticeBeaverWho = "DriverAttributes.JusticeBeaverWho";
    public const string DriverAttributes_Kidnapped30 = "DriverAttributes.Kidnapped30";
    public const string DriverAttributes_KnownSerialKiller = "DriverAttributes.KnownSerialKiller";
    public const string DriverAttributes_LadiesAndGentlemen = "DriverAttributes.LadiesAndGentlemen";
    public const string DriverAttributes_LadyInLabour = "DriverAttributes.LadyInLabour";
    public const string DriverAttributes_Littering = "DriverAttributes.Littering";
    public const string DriverAttributes_LitteringPhone = "DriverAttributes.LitteringPhone";
    public const string DriverAttributes_LocalTowTruck = "DriverAttributes.LocalTowTruck";
    public const string DriverAttributes_LookingForWeeks = "DriverAttributes.LookingForWeeks";
    public const string DriverAttributes_LooseDogs = "DriverAttributes.LooseDogs";
    public const string DriverAttributes_MissingPlate = "DriverAttributes.MissingPlate";
    public const string DriverAttributes_MultipleJobsCops = "DriverAttributes.MultipleJobsCops";
    public const string DriverAttributes_MultipleParkingOffences = "DriverAttributes.MultipleParkingOffences";
    public const string DriverAttributes_MultipleTrafficAccidents = "DriverAttributes.MultipleTrafficAccidents";
    public const string DriverAttributes_NationwideManhunt = "DriverAttributes.NationwideManhunt";
    public const string DriverAttributes_NearlyAccident = "DriverAttributes.NearlyAccident";
    public const string DriverAttributes_NervousLook = "DriverAttributes.NervousLook";
    public const string DriverAttributes_NicleyDone = "DriverAttributes.NicleyDone";
    public const string DriverAttributes_NoDocs = "DriverAttributes.NoDocs";
    public const string DriverAttributes_NoLicenseToServe = "DriverAttributes.NoLicenseToServe";
    public const string DriverAttributes_OfferedDiscount = "DriverAttributes.OfferedDiscount";
    public const string DriverAttributes_OnPhone = "DriverAttributes.OnPhone";
    public const string DriverAttributes_OnTheRun = "DriverAttributes.OnTheRun";
    public const string DriverAttributes_OnTheRunAgain = "DriverAttributes.OnTheRunAgain";
    public const string DriverAttributes_OutTheWindow = "DriverAttributes.OutTheWindow";
    /// <summary>
    /// Overloaded1 to Overloaded3 form one unpadded series. With ordinal order, a tenth entry
    /// written "Overloaded10" would sort between Overloaded1 and Overloaded2, since '0' (0x30) is
    /// below '2' (0x32).
    /// </summary>
    public const string DriverAttributes_Overloaded1 = "DriverAttributes.Overloaded1";
    public const string DriverAttributes_Overloaded2 = "DriverAttributes.Overloaded2";
    public const string DriverAttributes_Overloaded3 = "DriverAttributes.Overloaded3";
    public const string DriverAttributes_PedestrianCrossing = "DriverAttributes.PedestrianCrossing";
    public const string DriverAttributes_RecklessDriving = "DriverAttributes.RecklessDriving";
    public const string DriverAttributes_RedLight = "DriverAttributes.RedLight";
    public const string DriverAttributes_ReportedStolen = "DriverAttributes.ReportedStolen";
    public const string DriverAttributes_RunningFromCops = "DriverAttributes.RunningFromCops";
    public const string DriverAttributes_SacksOfCutlery = "DriverAttributes.SacksOfCutlery";
    public const string DriverAttributes_ServiceInfo2 = "DriverAttributes.ServiceInfo2";
    public const string DriverAttributes_SomethingNotRight = "DriverAttributes.SomethingNotRight";
    public const string DriverAttributes_SoundsPainful = "DriverAttributes.SoundsPainful";
    public const string DriverAttributes_StopCrying = "DriverAttributes.StopCrying";
    public const string DriverAttributes_StopSign = "DriverAttributes.StopSign";
    public const string DriverAttributes_StrangeSmell = "DriverAttributes.StrangeSmell";
    public const string DriverAttributes_Swerving = "DriverAttributes.Swerving";
    public const string DriverAttributes_SwervingAllOver = "DriverAttributes.SwervingAllOver";
    public const string DriverAttributes_Tailgating = "DriverAttributes.Tailgating";
    /// <summary>
    /// TaxiFine1 and TaxiFine2 sort after Tailgating because "Tax" follows "Tai" ('x' 0x78 is above
    /// 'i' 0x69).
    /// </summary>
    public const string DriverAttributes_TaxiFine1 = "DriverAttributes.TaxiFine1";
    public const string DriverAttributes_TaxiFine2 = "DriverAttributes.TaxiFine2";
    public const string DriverAttributes_TextingWhileDriving = "DriverAttributes.TextingWhileDriving";
    public const string DriverAttributes_ThanksIceCream = "DriverAttributes.ThanksIceCream";
    public const string DriverAttributes_ThatShouldSlow = "DriverAttributes.ThatShouldSlow";
    public const string DriverAttributes_TheyDoGoodWork = "DriverAttributes.TheyDoGoodWork";
    public const string DriverAttributes_ThingsGetBetter = "DriverAttributes.ThingsGetBetter";
    public const string DriverAttributes_TravellingSalesman = "DriverAttributes.TravellingSalesman";
    public const string DriverAttributes_Unconscious = "DriverAttributes.Unconscious";
    public const string DriverAttributes_UnderTheInfluence = "DriverAttributes.UnderTheInfluence";
    public const string DriverAttributes_UnlicensedLimo = "DriverAttributes.UnlicensedLimo";
    public const string DriverAttributes_UnsafeToDrive = "DriverAttributes.UnsafeToDrive";
    public const string DriverAttributes_WantedFor3 = "DriverAttributes.WantedFor3";
    public const string DriverAttributes_WellKnownMobster = "DriverAttributes.WellKnownMobster";
    public const string DriverAttributes_WhatAStop = "DriverAttributes.WhatAStop";
    public const string DriverAttributes_WhatAnArrest = "DriverAttributes.WhatAnArrest";
    public const string DriverAttributes_WindowFog = "DriverAttributes.WindowFog";
    public const string DriverAttributes_WindscreenCracked = "DriverAttributes.WindscreenCracked";
    /// <summary>
    /// Exhaust is the first of seven prefixes that each hold the same three suffixes, Arrested,
    /// Fine and LetGo; the others are Fire, Hazards, Headlights, Overloaded, Race and Wheel. So a
    /// key can be put together as prefix + "." + outcome, for example "Wheel" + "." + "Fine" gives
    /// "Wheel.Fine", and every one of those 21 combinations exists as a value here.
    /// </summary>
    public const string Exhaust_Arrested = "Exhaust.Arrested";
    public const string Exhaust_Fine = "Exhaust.Fine";
    public const string Exhaust_LetGo = "Exhaust.LetGo";
    /// <summary>
    /// Feedback has the same Body, Recipient and Subject suffixes as the SettingsScreen email keys
    /// further down. They are two independent sets with distinct values, so editing one set does
    /// not touch the other.
    /// </summary>
    public const string Feedback_EmailBody = "Feedback.EmailBody";
    public const string Feedback_EmailRecipient = "Feedback.EmailRecipient";
    public const string Feedback_EmailSubject = "Feedback.EmailSubject";
    public const string Fire_Arrested = "Fire.Arrested";
    public const string Fire_Fine = "Fire.Fine";
    public const string Fire_LetGo = "Fire.LetGo";
    /// <summary>
    /// FlatbedRV's two title keys differ only in their last word, Coins and Upgrade. The button key
    /// sorts first because 'B' is below 'T'.
    /// </summary>
    public const string FlatbedRV_Button = "FlatbedRV.Button";
    public const string FlatbedRV_TitleCoins = "FlatbedRV.TitleCoins";
    public const string FlatbedRV_TitleUpgrade = "FlatbedRV.TitleUpgrade";
    /// <summary>
    /// Body, Button and Title is the ordinal order for the ForceUpgrade keys. "Bo" comes before
    /// "Bu" because 'o' (0x6F) is below 'u' (0x75).
    /// </summary>
    public const string ForceUpgrade_Body = "ForceUpgrade.Body";
    public const string ForceUpgrade_Button = "ForceUpgrade.Button";
    public const string ForceUpgrade_Title = "ForceUpgrade.Title";
    /// <summary>
    /// Five GDPR keys come with an "Alt" twin: AndroidRevokeConsent, Body, IAgree, IosRevokeConsent
    /// and Title. Each twin sorts right after its base key, because the base is a prefix of it and
    /// a shorter string sorts first under ordinal comparison.
    /// </summary>
    public const string GDPR_AndroidRevokeConsent = "GDPR.AndroidRevokeConsent";
    public const string GDPR_AndroidRevokeConsentAlt = "GDPR.AndroidRevokeConsentAlt";
    public const string GDPR_Body = "GDPR.Body";
    public const string GDPR_BodyAlt = "GDPR.BodyAlt";
    public const string GDPR_Footer = "GDPR.Footer";
    public const string GDPR_IAgree = "GDPR.IAgree";
    public const string GDPR_IAgreeAlt = "GDPR.IAgreeAlt";
    /// <summary>
    /// IosRevokeConsent sorts after IAgreeAlt because the second characters are compared and 'A'
    /// (0x41) is below 'o' (0x6F). The Android and Ios revoke keys are kept apart in the list for
    /// this reason.
    /// </summary>
    public const string GDPR_IosRevokeConsent = "GDPR.IosRevokeConsent";
    public const string GDPR_IosRevokeConsentAlt = "GDPR.IosRevokeConsentAlt";
    public const string GDPR_LearnMoreTickBox = "GDPR.LearnMoreTickBox";
    public const string GDPR_Link = "GDPR.Link";
    public const string GDPR_NoThanks = "GDPR.NoThanks";
    /// <summary>
    /// "OK" sorts before every "OneTap" key because 'K' (0x4B) is below 'n' (0x6E). The OneTap keys
    /// that follow all share the GDPR prefix; they are not the separate GDPROneTap group.
    /// </summary>
    public const string GDPR_OK = "GDPR.OK";
    public const string GDPR_OneTapConfirm = "GDPR.OneTapConfirm";
    public const string GDPR_OneTapDesc = "GDPR.OneTapDesc";
    public const string GDPR_OneTapGDPRToggleDesc = "GDPR.OneTapGDPRToggleDesc";
    public const string GDPR_OneTapLearnMore = "GDPR.OneTapLearnMore";
    public const string GDPR_OneTapLearnMoreTitle = "GDPR.OneTapLearnMoreTitle";
    public const string GDPR_OneTapLetsGoButton = "GDPR.OneTapLetsGoButton";
    public const string GDPR_OneTapListItem1 = "GDPR.OneTapListItem1";
    public const string GDPR_OneTapListItem2 = "GDPR.OneTapListItem2";
    public const string GDPR_OneTapListItem4 = "GDPR.OneTapListItem4";
    public const string GDPR_OneTapListItem5 = "GDPR.OneTapListItem5";
    public const string GDPR_OneTapMainBody1 = "GDPR.OneTapMainBody1";
    public const string GDPR_OneTapMainBody2 = "GDPR.OneTapMainBody2";
    public const string GDPR_OneTapNotAgreeDesc = "GDPR.OneTapNotAgreeDesc";
    public const string GDPR_OneTapPolicyToggleDesc = "GDPR.OneTapPolicyToggleDesc";
    public const string GDPR_OneTapTitle = "GDPR.OneTapTitle";
    public const string GDPR_PrivacyConfirm = "GDPR.PrivacyConfirm";
    public const string GDPR_PrivacyTickBox = "GDPR.PrivacyTickBox";
    public const string GDPR_Title = "GDPR.Title";
    public const string GDPR_TitleAlt = "GDPR.TitleAlt";
    /// <summary>
    /// GDPROneTap is its own prefix and follows every "GDPR." key because '.' (0x2E) is below 'O'
    /// (0x4F). Stage1 and Stage2 each have the same five suffixes (ChangeAnyTime, Desc, ListItem1,
    /// ListItem2, Title), so replacing "Stage1" with "Stage2" in any of these keys gives another
    /// valid key.
    /// </summary>
    public const string GDPROneTap_AreYouSureFixSettingsButton = "GDPROneTap.AreYouSureFixSettingsButton";
    public const string GDPROneTap_AreYouSureStage1ChangeAnyTime = "GDPROneTap.AreYouSureStage1ChangeAnyTime";
    public const string GDPROneTap_AreYouSureStage1Desc = "GDPROneTap.AreYouSureStage1Desc";
    public const string GDPROneTap_AreYouSureStage1ListItem1 = "GDPROneTap.AreYouSureStage1ListItem1";
    public const string GDPROneTap_AreYouSureStage1ListItem2 = "GDPROneTap.AreYouSureStage1ListItem2";
    public const string GDPROneTap_AreYouSureStage1Title = "GDPROneTap.AreYouSureStage1Title";
    public const string GDPROneTap_AreYouSureStage2ChangeAnyTime = "GDPROneTap.AreYouSureStage2ChangeAnyTime";
    public const string GDPROneTap_AreYouSureStage2Desc = "GDPROneTap.AreYouSureStage2Desc";
    public const string GDPROneTap_AreYouSureStage2ListItem1 = "GDPROneTap.AreYouSureStage2ListItem1";
    public const string GDPROneTap_AreYouSureStage2ListItem2 = "GDPROneTap.AreYouSureStage2ListItem2";
    public const string GDPROneTap_AreYouSureStage2Title = "GDPROneTap.AreYouSureStage2Title";
    public const string GDPROneTap_AreYouSureUnderstand = "GDPROneTap.AreYouSureUnderstand";
    /// <summary>
    /// The InfoSettings keys share one stem, and BackButton, PrivacyPolicy, SaveButton, Title and
    /// Toggle come out in plain ordinal order. "Title" sorts ahead of "Toggle" because 'i' (0x69)
    /// is below 'o' (0x6F).
    /// </summary>
    public const string GDPROneTap_InfoSettingsBackButton = "GDPROneTap.InfoSettingsBackButton";
    public const string GDPROneTap_InfoSettingsPrivacyPolicy = "GDPROneTap.InfoSettingsPrivacyPolicy";
    public const string GDPROneTap_InfoSettingsSaveButton = "GDPROneTap.InfoSettingsSaveButton";
    public const string GDPROneTap_InfoSettingsTitle = "GDPROneTap.InfoSettingsTitle";
    public const string GDPROneTap_InfoSettingsToggle = "GDPROneTap.InfoSettingsToggle";
    public const string GDPROneTap_PrivacySettingsButton = "GDPROneTap.PrivacySettingsButton";
    public const string GDPROneTap_SupportButton = "GDPROneTap.SupportButton";
    /// <summary>
    /// GDPRReminder sorts after GDPROneTap because 'R' (0x52) is above 'O' (0x4F) at the fifth
    /// character.
    /// </summary>
    public const string GDPRReminder_PrivacyButton = "GDPRReminder.PrivacyButton";
    public const string GDPRReminder_Title = "GDPRReminder.Title";
    /// <summary>
    /// GameScreen comes after all the GDPR-based prefixes because 'D' (0x44) is below 'a' (0x61).
    /// That is ordinal order, where every upper-case letter comes before every lower-case one. Its
    /// seven weekday keys are in alphabetical order (Friday, Monday, Saturday, Sunday, Thursday,
    /// Tuesday, Wednesday), not in weekday order, so that order cannot be taken from the
    /// declarations.
    /// </summary>
    public const string GameScreen_EscapeTip = "GameScreen.EscapeTip";
    public const string GameScreen_Friday = "GameScreen.Friday";
    public const string GameScreen_Monday = "GameScreen.Monday";
    public const string GameScreen_Saturday = "GameScreen.Saturday";
    public const string GameScreen_ScanTheCar = "GameScreen.ScanTheCar";
    public const string GameScreen_Sunday = "GameScreen.Sunday";
    public const string GameScreen_Thursday = "GameScreen.Thursday";
    public const string GameScreen_Tuesday = "GameScreen.Tuesday";
    public const string GameScreen_Wednesday = "GameScreen.Wednesday";
    /// <summary>
    /// The Generic button keys Collect, Double and Triple carry no number. Nothing in their text
    /// gives a multiplier.
    /// </summary>
    public const string Generic_CollectButton = "Generic.CollectButton";
    public const string Generic_DoubleButton = "Generic.DoubleButton";
    public const string Generic_GameName = "Generic.GameName";
    public const string Generic_TripleButton = "Generic.TripleButton";
    /// <summary>
    /// In ordinal order Hazards is placed ahead of Headlights, since at the second character 'a' is
    /// below 'e'. Both come before both Highway prefixes.
    /// </summary>
    public const string Hazards_Arrested = "Hazards.Arrested";
    public const string Hazards_Fine = "Hazards.Fine";
    public const string Hazards_LetGo = "Hazards.LetGo";
    public const string Headlights_Arrested = "Headlights.Arrested";
    public const string Headlights_Fine = "Headlights.Fine";
    public const string Headlights_LetGo = "Headlights.LetGo";
    /// <summary>
    /// HighwayPullOver and HighwaySpikes share seven suffixes: Exhaust, Hazards, Headlights,
    /// MissingWheel, OnFire, Overloaded and Racer. Changing the prefix on any of these gives a
    /// value that exists. The rest of the suffixes in each group belong to that group alone.
    /// </summary>
    public const string HighwayPullOver_Awesome = "HighwayPullOver.Awesome";
    public const string HighwayPullOver_DidYouSee = "HighwayPullOver.DidYouSee";
    public const string HighwayPullOver_DidYouSpot = "HighwayPullOver.DidYouSpot";
    public const string HighwayPullOver_Exhaust = "HighwayPullOver.Exhaust";
    public const string HighwayPullOver_GreatCatch = "HighwayPullOver.GreatCatch";
    public const string HighwayPullOver_Hazards = "HighwayPullOver.Hazards";
    public const string HighwayPullOver_Headlights = "HighwayPullOver.Headlights";
    public const string HighwayPullOver_MissingWheel = "HighwayPullOver.MissingWheel";
    public const string HighwayPullOver_NiceSpot = "HighwayPullOver.NiceSpot";
    public const string HighwayPullOver_OnFire = "HighwayPullOver.OnFire";
    public const string HighwayPullOver_Overloaded = "HighwayPullOver.Overloaded";
    public const string HighwayPullOver_Racer = "HighwayPullOver.Racer";
    public const string HighwayPullOver_TheyWereFast = "HighwayPullOver.TheyWereFast";
    public const string HighwayPullOver_WhatDidTheyDo = "HighwayPullOver.WhatDidTheyDo";
    public const string HighwayPullOver_Woah = "HighwayPullOver.Woah";
    public const string HighwaySpikes_Exhaust = "HighwaySpikes.Exhaust";
    public const string HighwaySpikes_GreatSpike = "HighwaySpikes.GreatSpike";
    public const string HighwaySpikes_Hazards = "HighwaySpikes.Hazards";
    public const string HighwaySpikes_Headlights = "HighwaySpikes.Headlights";
    public const string HighwaySpikes_Huh = "HighwaySpikes.Huh";
    public const string HighwaySpikes_MissingWheel = "HighwaySpikes.MissingWheel";
    public const string HighwaySpikes_OnFire = "HighwaySpikes.OnFire";
    public const string HighwaySpikes_Overloaded = "HighwaySpikes.Overloaded";
    public const string HighwaySpikes_Racer = "HighwaySpikes.Racer";
    public const string HighwaySpikes_Relax = "HighwaySpikes.Relax";
    public const string HighwaySpikes_SoCool = "HighwaySpikes.SoCool";
    public const string HighwaySpikes_SpikedThem = "HighwaySpikes.SpikedThem";
    public const string HighwaySpikes_WhatFor = "HighwaySpikes.WhatFor";
    /// <summary>
    /// The InvestigationScene outcomes are Arrest, Fine and LetGo, plus Search. "Arrest" here is
    /// not the "Arrested" used by the per-fault groups, so a key built as
    /// "InvestigationScene.Arrested" matches no value.
    /// </summary>
    public const string InvestigationScene_Arrest = "InvestigationScene.Arrest";
    public const string InvestigationScene_Fine = "InvestigationScene.Fine";
    public const string InvestigationScene_LetGo = "InvestigationScene.LetGo";
    public const string InvestigationScene_Search = "InvestigationScene.Search";
    /// <summary>
    /// LaptopCanvas, LevelCompleteScreen and LoadingScreen sort by their second letter, 'a' then
    /// 'e' then 'o'.
    /// </summary>
    public const string LaptopCanvas_Title = "LaptopCanvas.Title";
    public const string LevelCompleteScreen_Title = "LevelCompleteScreen.Title";
    public const string LevelCompleteScreen_Week = "LevelCompleteScreen.Week";
    public const string LevelCompleteScreen_YouEarned = "LevelCompleteScreen.YouEarned";
    public const string LoadingScreen_Loading = "LoadingScreen.Loading";
    /// <summary>
    /// The OperatorText suffixes are not worded like the shared Highway suffixes for four faults:
    /// BrokenExhaust rather than Exhaust, Fire rather than OnFire, HazardLights rather than
    /// Hazards, and RaceCar rather than Racer. So "OperatorText.Racer" or "OperatorText.OnFire" is
    /// not a value here; only Headlights, MissingWheel and Overloaded line up exactly.
    /// </summary>
    public const string OperatorText_BrokenExhaust = "OperatorText.BrokenExhaust";
    public const string OperatorText_Fire = "OperatorText.Fire";
    public const string OperatorText_HazardLights = "OperatorText.HazardLights";
    public const string OperatorText_Headlights = "OperatorText.Headlights";
    public const string OperatorText_MissingWheel = "OperatorText.MissingWheel";
    public const string OperatorText_Overloaded = "OperatorText.Overloaded";
    public const string OperatorText_RaceCar = "OperatorText.RaceCar";
    public const string Overloaded_Arrested = "Overloaded.Arrested";
    public const string Overloaded_Fine = "Overloaded.Fine";
    public const string Overloaded_LetGo = "Overloaded.LetGo";
    /// <summary>
    /// Player's crash keys use two-digit, zero-padded numbers (01 to 03), unlike the unpadded
    /// series elsewhere. Padding keeps ordinal order matching numeric order up to 99, and a key
    /// built from a counter needs the same two-digit format, for example 2 becomes "02".
    /// </summary>
    public const string Player_CarEscaped = "Player.CarEscaped";
    public const string Player_Crashed01 = "Player.Crashed01";
    public const string Player_Crashed02 = "Player.Crashed02";
    public const string Player_Crashed03 = "Player.Crashed03";
    /// <summary>
    /// Sorted by value, the PoliceScene keys run PullOver, Scan, Spike. "Scan" precedes "Spike"
    /// because 'c' (0x63) is below 'p' (0x70).
    /// </summary>
    public const string PoliceScene_PullOver = "PoliceScene.PullOver";
    public const string PoliceScene_Scan = "PoliceScene.Scan";
    public const string PoliceScene_Spike = "PoliceScene.Spike";
    /// <summary>
    /// "PopUp" and "Popup" are different prefixes under ordinal comparison. All "PopUp" keys sort
    /// first because 'U' (0x55) is below 'u' (0x75), so both spellings must be kept exactly as
    /// written for each key.
    /// </summary>
    public const string PopUpForceConnection_Okay = "PopUpForceConnection.Okay";
    public const string PopUpForceConnection_Title = "PopUpForceConnection.Title";
    public const string PopUpProgressReward_Get = "PopUpProgressReward.Get";
    public const string PopUpSettings_PrivacyPolicy = "PopUpSettings.PrivacyPolicy";
    public const string PopUpSettings_Title = "PopUpSettings.Title";
    public const string PopupClearInterstitial_Title = "PopupClearInterstitial.Title";
    public const string PopupNoConnection_NoAdToShow = "PopupNoConnection.NoAdToShow";
    public const string PopupNoConnection_NoConnection = "PopupNoConnection.NoConnection";
    public const string PopupNoConnection_Okay = "PopupNoConnection.Okay";
    public const string ProgressReward_Title = "ProgressReward.Title";
    /// <summary>
    /// PushMessage bodies and titles are paired by their trailing digit, 1 to 3. Ordinal order
    /// lists all three bodies before all three titles, so a body and its title are not next to each
    /// other in the list.
    /// </summary>
    public const string PushMessage_Body1 = "PushMessage.Body1";
    public const string PushMessage_Body2 = "PushMessage.Body2";
    public const string PushMessage_Body3 = "PushMessage.Body3";
    public const string PushMessage_Title1 = "PushMessage.Title1";
    public const string PushMessage_Title2 = "PushMessage.Title2";
    public const string PushMessage_Title3 = "PushMessage.Title3";
    public const string Race_Arrested = "Race.Arrested";
    public const string Race_Fine = "Race.Fine";
    public const string Race_LetGo = "Race.LetGo";
    /// <summary>
    /// The RatingWidget key HighNoPrize sorts before HighPrize because 'N' (0x4E) is below 'P'
    /// (0x50). The two are separate keys, even though one name contains the other's words.
    /// </summary>
    public const string RatingWidget_Feedback = "RatingWidget.Feedback";
    public const string RatingWidget_HighNoPrize = "RatingWidget.HighNoPrize";
    public const string RatingWidget_HighPrize = "RatingWidget.HighPrize";
    public const string RatingWidget_Low = "RatingWidget.Low";
    public const string RatingWidget_PleaseRate = "RatingWidget.PleaseRate";
    public const string RatingWidget_Rate = "RatingWidget.Rate";
    public const string RatingWidget_Title = "RatingWidget.Title";
    /// <summary>
    /// Every ResultsUnlock key but two ends in "Unlocked". ThemeContinue and ToolContinue sit among
    /// them in ordinal order, so filtering on the "Unlocked" ending is how to pick out the unlock
    /// keys.
    /// </summary>
    public const string ResultsUnlock_ArrestUnlocked = "ResultsUnlock.ArrestUnlocked";
    public const string ResultsUnlock_DesertUnlocked = "ResultsUnlock.DesertUnlocked";
    public const string ResultsUnlock_FarmUnlocked = "ResultsUnlock.FarmUnlocked";
    public const string ResultsUnlock_FineUnlocked = "ResultsUnlock.FineUnlocked";
    public const string ResultsUnlock_HighwayUnlocked = "ResultsUnlock.HighwayUnlocked";
    public const string ResultsUnlock_LetGoUnlocked = "ResultsUnlock.LetGoUnlocked";
    public const string ResultsUnlock_PullOverUnlocked = "ResultsUnlock.PullOverUnlocked";
    public const string ResultsUnlock_ScannerUnlocked = "ResultsUnlock.ScannerUnlocked";
    public const string ResultsUnlock_SearchUnlocked = "ResultsUnlock.SearchUnlocked";
    public const string ResultsUnlock_SnowUnlocked = "ResultsUnlock.SnowUnlocked";
    public const string ResultsUnlock_SpikesUnlocked = "ResultsUnlock.SpikesUnlocked";
    public const string ResultsUnlock_StunUnlocked = "ResultsUnlock.StunUnlocked";
    public const string ResultsUnlock_ThemeContinue = "ResultsUnlock.ThemeContinue";
    public const string ResultsUnlock_ToolContinue = "ResultsUnlock.ToolContinue";
    public const string ResultsUnlock_TownUnlocked = "ResultsUnlock.TownUnlocked";
    /// <summary>
    /// SearchCar and SearchVehiclePopup are separate prefixes. SearchCar's Back and IllegalItem
    /// keys come first because 'C' (0x43) is below 'V' (0x56).
    /// </summary>
    public const string SearchCar_Back = "SearchCar.Back";
    public const string SearchCar_IllegalItem = "SearchCar.IllegalItem";
    public const string SearchVehiclePopup_Found = "SearchVehiclePopup.Found";
    public const string SearchVehiclePopup_Nothing = "SearchVehiclePopup.Nothing";
    /// <summary>
    /// "Settings" and "SettingsScreen" are different prefixes. "Settings.RestorePurchases" sorts
    /// first because '.' (0x2E) is below 'S' (0x53). The SettingsScreen email keys are a separate
    /// set from the Feedback email keys above.
    /// </summary>
    public const string Settings_RestorePurchases = "Settings.RestorePurchases";
    public const string SettingsScreen_EmailBody = "SettingsScreen.EmailBody";
    public const string SettingsScreen_EmailRecipient = "SettingsScreen.EmailRecipient";
    public const string SettingsScreen_EmailSubject = "SettingsScreen.EmailSubject";
    /// <summary>
    /// SpeechPool holds three numbered series of six: CopYell1 to 6, CopYellSurrender1 to 6 and
    /// CriminalYell1 to 6. Numbers are unpadded, so a key chosen by index is the stem plus the
    /// number as written, for example index 4 gives "SpeechPool.CriminalYell4". CopYell6 sorts
    /// before CopYellSurrender1 because a digit is below 'S'.
    /// </summary>
    public const string SpeechPool_CopYell1 = "SpeechPool.CopYell1";
    public const string SpeechPool_CopYell2 = "SpeechPool.CopYell2";
    public const string SpeechPool_CopYell3 = "SpeechPool.CopYell3";
    public const string SpeechPool_CopYell4 = "SpeechPool.CopYell4";
    public const string SpeechPool_CopYell5 = "SpeechPool.CopYell5";
    public const string SpeechPool_CopYell6 = "SpeechPool.CopYell6";
    public const string SpeechPool_CopYellSurrender1 = "SpeechPool.CopYellSurrender1";
    public const string SpeechPool_CopYellSurrender2 = "SpeechPool.CopYellSurrender2";
    public const string SpeechPool_CopYellSurrender3 = "SpeechPool.CopYellSurrender3";
    public const string SpeechPool_CopYellSurrender4 = "SpeechPool.CopYellSurrender4";
    public const string SpeechPool_CopYellSurrender5 = "SpeechPool.CopYellSurrender5";
    public const string SpeechPool_CopYellSurrender6 = "SpeechPool.CopYellSurrender6";
    public const string SpeechPool_CriminalYell1 = "SpeechPool.CriminalYell1";
    public const string SpeechPool_CriminalYell2 = "SpeechPool.CriminalYell2";
    public const string SpeechPool_CriminalYell3 = "SpeechPool.CriminalYell3";
    public const string SpeechPool_CriminalYell4 = "SpeechPool.CriminalYell4";
    public const string SpeechPool_CriminalYell5 = "SpeechPool.CriminalYell5";
    public const string SpeechPool_CriminalYell6 = "SpeechPool.CriminalYell6";
    /// <summary>
    /// "StartSceen" and "StartScreen" are two different prefixes, each with its own keys. Under
    /// ordinal comparison they are separate strings, and "StartSceen" sorts first because 'e'
    /// (0x65) is below 'r' (0x72). Each spelling has to stay as it is written.
    /// </summary>
    public const string StartSceen_Day = "StartSceen.Day";
    public const string StartSceen_Title = "StartSceen.Title";
    public const string StartScreen_UpgradeButton = "StartScreen.UpgradeButton";
    /// <summary>
    /// SubscriptionPopup has platform-specific small-print keys, Android and IOS. vipMembership
    /// sorts last because a lower-case 'v' (0x76) comes after every upper-case letter.
    /// </summary>
    public const string SubscriptionPopup_NoAds = "SubscriptionPopup.NoAds";
    public const string SubscriptionPopup_PrivacyPolicy = "SubscriptionPopup.PrivacyPolicy";
    public const string SubscriptionPopup_RemoveAds = "SubscriptionPopup.RemoveAds";
    public const string SubscriptionPopup_SmallButtonText = "SubscriptionPopup.SmallButtonText";
    public const string SubscriptionPopup_SmallPrintAndroid = "SubscriptionPopup.SmallPrintAndroid";
    public const string SubscriptionPopup_SmallPrintIOS = "SubscriptionPopup.SmallPrintIOS";
    public const string SubscriptionPopup_TermsOfUse = "SubscriptionPopup.TermsOfUse";
    public const string SubscriptionPopup_Title = "SubscriptionPopup.Title";
    public const string SubscriptionPopup_TryForFree = "SubscriptionPopup.TryForFree";
    public const string SubscriptionPopup_vipMembership = "SubscriptionPopup.vipMembership";
    /// <summary>
    /// The Upgrades keys are Done and Title. Upgrades comes after SubscriptionPopup and before
    /// Wheel, which keeps the ordinal order of the prefixes.
    /// </summary>
    public const string Upgrades_Done = "Upgrades.Done";
    public const string Upgrades_Title = "Upgrades.Title";
    /// <summary>
    /// Wheel is the last of the seven groups that share the Arrested, Fine and LetGo suffixes.
    /// Adding a fault group with the same three suffixes keeps prefix-plus-outcome key building
    /// working for it too.
    /// </summary>
    public const string Wheel_Arrested = "Wheel.Arrested";
    public const string Wheel_Fine = "Wheel.Fine";
    public const string Wheel_LetGo = "Wheel.LetGo";
}
