/// <summary>
/// Notification names for define.RegistNotification / define.PostNotification.
/// </summary>
public enum kNotificationKeys
{
    TheInterfaceConversion,
    SwitchingCARDSCommon,
    CaseBreaking,
    CloseLoding,
}

/// <summary>
/// Pop-up kinds opened through MaskLayer; each prefab's UIAlertLayer.Type names its kind.
/// </summary>
public enum kAlertTypes
{
    none,
    set,
    ArticleLevel,
    GameOver,
    BeClearedByTheCustoms,
    PassBounced,
    ScreenShot,
    ChooseLevels,
    ChooseLevels1,
    IntegratedPeripherals,
    IllustratedHandbook,
    MapBounced,
    MapBouncedT,
    Rebounding,
    Buy,
    promptDialogBox,
    loding,
}

/// <summary>
/// Screens of MainUIManager; posted as numbers under "type" and parsed back with ParseEnum.
/// </summary>
public enum kManagements
{
    homePage = 100,
    entryLevel = 101,
    MinorLevelSelection = 102,
    Level = 103,
}

/// <summary>
/// Block kinds of CubeUnit, named by the object's name prefix before the first '_'.
/// </summary>
public enum kBigLevelManagement
{
    woodBrick,
    iceBlock,
    dryStone,
    ElasticBlock,
}
