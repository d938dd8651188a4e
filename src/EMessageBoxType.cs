/// <summary>
/// The bits of a message box's boxType as UIMgr reads them; the same bits as MB.
/// </summary>
public enum EMessageBoxType : byte
{
    Yes = MB.CONFIRM,
    No = MB.CANCEL,
    Modal = MB.MODAL,
    ForbidColliderUntilOpened = MB.NONMODAL,
    ClickScreenClose = MB.CLICKOUTCLOSE,
}
