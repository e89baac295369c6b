/// <summary>
/// Goods to reveal with the scout effect, and the effect's animation.
/// </summary>
public class DefaultCharScoutEffectData
{
    public RandomGoodsBasic _goodsBasic;
    public string _animationName;

    public DefaultCharScoutEffectData(RandomGoodsBasic _goodsBasic, string _animationName)
    {
        this._goodsBasic = _goodsBasic;
        this._animationName = _animationName;
    }
}
