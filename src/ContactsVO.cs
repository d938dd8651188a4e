/// <summary>
/// Plain data row holding a contact's icon URL, name and id.
/// </summary>
public class ContactsVO : LoopDataBase
{
    #region Property
    public string IconUrl { get; set; }

    public string name { get; set; }


    public string id { get; set; }

    #endregion
}
