/*
 * Serializable record pairing a string key with initial, current and string values and a type.
 */
using UnityEngine;
[System.Serializable]
public class DataDTO
{

    public string Key;
    public float ValueInit;
    public float Value;
    public string ValueString;
    public TypeData type;
}
