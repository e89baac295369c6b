/// <summary>
/// Goods to reveal with the scout effect (the effect's animation is drawn by nothing here).
/// </summary>
public class DefaultCharScoutEffectData
{
    public RandomGoodsBasic _goodsBasic;

    public DefaultCharScoutEffectData(RandomGoodsBasic _goodsBasic, string _animationName)
    {
        this._goodsBasic = _goodsBasic;
    }
}
