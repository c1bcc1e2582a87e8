/// <summary>
/// Serializable enums naming player stances (stand, crouch, prone), the buttons of two menus, the
/// modes for carrying movement into a jump, pickup styles (replace or add), mouse-look axes, and
/// radar screen anchors (nine fixed positions plus a custom one).
/// </summary>
[System.Serializable]
public enum Action
{
    Stand,
    Crouch,
    Prone,
}

[System.Serializable]
public enum BtnName
{
    ReplayBtn,
    MenuBtn,
    ExitBtn,
}

[System.Serializable]
public enum BtnNames
{
    PlayBtn,
    MoreBtn,
    RateBtn,
    MusicBtn,
}

[System.Serializable]
public enum FPSMovementTransferOnJump
{
    None,
    InitTransfer,
    PermaTransfer,
    PermaLocked,
}

[System.Serializable]
public enum PickUpStyle
{
    Replace,
    Add,
}

[System.Serializable]
public enum RotationAxes
{
    MouseXAndY,
    MouseX,
    MouseY,
}

[System.Serializable]
public enum radarLocationValues
{
    topLeft,
    topCenter,
    topRight,
    middleLeft,
    middleCenter,
    middleRight,
    bottomLeft,
    bottomCenter,
    bottomRight,
    custom,
}
