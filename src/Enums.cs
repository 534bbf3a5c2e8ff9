/// <summary>
/// Swipe directions as bits, so a direction can be tested against a set (All allows every one).
/// </summary>
[System.Flags]
public enum SwipeDirection
{
    None = 0,
    Left = 1,
    Right = 2,
    UpLeft = 4,
    UpRight = 8,
    DownLeft = 16,
    DownRight = 32,
    All = Left | Right | UpLeft | UpRight | DownLeft | DownRight
}

/// <summary>
/// Swipe must stay 0: TouchScreen tests action == 0.
/// </summary>
public enum TutorialAction
{
    Swipe = 0,
    Tap,
    Wait,
    Spawn
}

/// <summary>
/// Values are slots of CubeController.facesOrder; None is a hidden slot, so it never matches a tap.
/// </summary>
public enum TapPos
{
    Left = 0,
    Up = 1,
    Right = 2,
    None = 3
}

/// <summary>
/// Right and Down are hidden slots of CubeController.facesOrder: a Left swipe brings slot 4 to the
/// right face, an UpLeft swipe brings slot 5 to the left face.
/// </summary>
public enum SpawnPos
{
    None = 0,
    Right = 4,
    Down = 5
}

public enum FaceType
{
    Normal,
    Change,
    Transparent
}

/// <summary>
/// Base points of each grade; the lower-case name is a localization key.
/// </summary>
public enum Puntuaciones
{
    Perfect = 10,
    Excellent = 5,
    Great = 2
}

public enum Combo
{
    x2 = 2,
    x4 = 4,
    x8 = 8
}

public enum AnimationTypes
{
    FaceLeft,
    FaceUp,
    FaceRight,
    None
}

public enum MenuPositon
{
    Normal,
    MainMenu,
    Options,
    Shop,
    Credits,
    Skins
}

public enum ShopPositon
{
    MainShop,
    MainModes,
    TurboMode,
    HardcoreMode,
    Shields,
    Coins
}

/// <summary>
/// The moves an OptionsButton can fire, in the order of its switch.
/// </summary>
public enum MovementType
{
    Up,
    Down,
    Right,
    Left,
    ReturnUp,
    ReturnDown,
    ReturnRight,
    ReturnLeft,
    GameModes,
    ReturnGameModes,
    Coins,
    ReturnCoins,
    Shield,
    ReturnShield,
    Skins,
    ReturnSkins,
    TurboMode,
    ReturnTurboMode,
    HardMode,
    ReturnHardMode,
    Credits,
    ReturnCredits
}

public enum ToggleType
{
    Music,
    Sound
}
