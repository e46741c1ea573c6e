using System.Collections.Generic;
using UnityEngine;

public class IAPConfig : SingletonParent<IAPConfig>
{
    public List<PackIAP> lstPackIAP = new List<PackIAP>();

    public PackIAP GetPackIAP(TypeIAPPack type)
    {
        return lstPackIAP.Find(pack => pack.typePack == type);
    }
}

[System.Serializable]
public class PackIAP
{
    public TypeIAPPack typePack;
    public string idAndroid;
    public string idIOS;
    public int coin;

    public string GetIDPlatform()
    {
#if UNITY_IOS
        return idIOS;
#else
        return idAndroid;
#endif
    }
}
