/// <summary>
/// Defines the game's enums for sound categories, visual effects, circle kinds, data value kinds
/// and purchase packs. Members have no explicit values and count from zero, so reordering them
/// changes their stored numbers.
/// </summary>
public enum CATEGORYSOUND
{
    MusicMenu,
    Bubble,
    Coin,
    Fail,
    GameOver,
    PurchaseSound,
    Select,
    SpecialPoint,
    Success,
}

public enum EffectCategory
{
    Eff_Explode_FireSkill,
    Eff_Explode_IceSkill,
    Eff_Upgrade_Dragon_Success,
    Eff_Continues_SelectPointPlace,
    Eff_HitDragonNormal,
    Eff_HitDragonFire,
    Eff_HitDragonIce,
    Eff_HitDragonFireRange,
    Eff_HasRange,
    Eff_Explode_PoisonSkill,
    Eff_SkillSpecialDragon,
    Eff_HitDragonNormalSpecial,
    Eff_HitDragonFireSpecial,
    Eff_HitDragonIceSpecial,
    Eff_HasRangeLightning,
    Eff_HitDragonLightningSpecial,
    Eff_RangeDragon,
}

public enum TypeCircle
{
    Normal,
    Bonus,
}

public enum TypeData
{
    Float,
    String,
}

/// <summary>
/// PanelShop maps each pack to a buy button, with packAds behind the remove-ads button.
/// </summary>
public enum TypeIAPPack
{
    packAds,
    pack1,
    pack2,
    pack3,
}
