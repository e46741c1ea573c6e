using UnityEngine;

public class EnumController
{
    /// <summary>
    /// Has no members.
    /// </summary>
    public EnumController() { }

}
