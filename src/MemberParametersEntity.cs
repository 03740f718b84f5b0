/*
 * Stores one member's master record: ids, position and batting-group aptitudes, integer settings,
 * and six tiered values (0 to 5) for each of 13 stats, kept in private fields. The tier properties
 * read those fields with a fallback, so a tier stored as 0 reports the next lower tier and gaps
 * inherit down to tier 0. The limit methods take a StatusType and a level and read the raw fields
 * without that fallback, giving 0 or false for types that have no tiers. The rarity helpers fetch
 * a record again from the DbData singleton by SerialId. The index helpers map 0 to 12 to stat
 * names or StatusType values.
 */
using UnityEngine;
/// <summary>
/// メンバーパラメータマスターDB
/// </summary>
public class MemberParametersEntity
{
    /// <summary>
    /// シリアルID
    /// </summary>
    public int SerialId { get; set; }
    /// <summary>
    /// メンバーID
    /// </summary>
    public int MemberId { get; set; }
    /// <summary>
    /// 派閥ID
    /// </summary>
    public int TypeId { get; set; }
    /// <summary>
    /// ピッチャー適性
    /// </summary>
    public double Pitcher { get; set; }
    /// <summary>
    /// キャッチャー適性
    /// </summary>
    public double Catcher { get; set; }
    /// <summary>
    /// 一塁手適性
    /// </summary>
    public double First { get; set; }
    /// <summary>
    /// 二塁手適性
    /// </summary>
    public double Second { get; set; }
    /// <summary>
    /// 三塁手適性
    /// </summary>
    public double Third { get; set; }
    /// <summary>
    /// ショート適性
    /// </summary>
    public double Short { get; set; }
    /// <summary>
    /// 外野手適性
    /// </summary>
    public double Outfielder { get; set; }
    /// <summary>
    /// トップグルーパー適性
    /// </summary>
    public double TopGroup { get; set; }
    /// <summary>
    /// ミドルグルーパー適性
    /// </summary>
    public double MiddleGroup { get; set; }
    /// <summary>
    /// ラストグルーパー適性
    /// </summary>
    public double LastGroup { get; set; }
    /// <summary>
    /// ミートB値
    /// </summary>
    [SerializeField]
    private double meet0;
    /// <summary>
    /// ミートA値
    /// </summary>
    [SerializeField]
    private double meet1;
    /// <summary>
    /// ミートS値
    /// </summary>
    [SerializeField]
    private double meet2;
    /// <summary>
    /// ミートSS値
    /// </summary>
    [SerializeField]
    private double meet3;
    /// <summary>
    /// ミートSSS値
    /// </summary>
    [SerializeField]
    private double meet4;
    /// <summary>
    /// ミートUGZ値
    /// </summary>
    [SerializeField]
    private double meet5;
    /// <summary>
    /// パワーB値
    /// </summary>
    [SerializeField]
    private double power0;
    /// <summary>
    /// パワーA値
    /// </summary>
    [SerializeField]
    private double power1;
    /// <summary>
    /// パワーS値
    /// </summary>
    [SerializeField]
    private double power2;
    /// <summary>
    /// パワーSS値
    /// </summary>
    [SerializeField]
    private double power3;
    /// <summary>
    /// パワーSSS値
    /// </summary>
    [SerializeField]
    private double power4;
    /// <summary>
    /// パワーUGZ値
    /// </summary>
    [SerializeField]
    private double power5;
    /// <summary>
    /// 走力B値
    /// </summary>
    [SerializeField]
    private double run0;
    /// <summary>
    /// 走力A値
    /// </summary>
    [SerializeField]
    private double run1;
    /// <summary>
    /// 走力S値
    /// </summary>
    [SerializeField]
    private double run2;
    /// <summary>
    /// 走力SS値
    /// </summary>
    [SerializeField]
    private double run3;
    /// <summary>
    /// 走力SSS値
    /// </summary>
    [SerializeField]
    private double run4;
    /// <summary>
    /// 走力UGZ値
    /// </summary>
    [SerializeField]
    private double run5;
    /// <summary>
    /// 肩力B値
    /// </summary>
    [SerializeField]
    private double throw0;
    /// <summary>
    /// 肩力A値
    /// </summary>
    [SerializeField]
    private double throw1;
    /// <summary>
    /// 肩力S値
    /// </summary>
    [SerializeField]
    private double throw2;
    /// <summary>
    /// 肩力SS値
    /// </summary>
    [SerializeField]
    private double throw3;
    /// <summary>
    /// 肩力SSS値
    /// </summary>
    [SerializeField]
    private double throw4;
    /// <summary>
    /// 肩力UGZ値
    /// </summary>
    [SerializeField]
    private double throw5;
    /// <summary>
    /// 守備力B値
    /// </summary>
    [SerializeField]
    private double defensive0;
    /// <summary>
    /// 守備力A値
    /// </summary>
    [SerializeField]
    private double defensive1;
    /// <summary>
    /// 守備力S値
    /// </summary>
    [SerializeField]
    private double defensive2;
    /// <summary>
    /// 守備力SS値
    /// </summary>
    [SerializeField]
    private double defensive3;
    /// <summary>
    /// 守備力SSS値
    /// </summary>
    [SerializeField]
    private double defensive4;
    /// <summary>
    /// 守備力UGZ値
    /// </summary>
    [SerializeField]
    private double defensive5;
    /// <summary>
    /// 球速B値
    /// </summary>
    [SerializeField]
    private double speed0;
    /// <summary>
    /// 球速A値
    /// </summary>
    [SerializeField]
    private double speed1;
    /// <summary>
    /// 球速S値
    /// </summary>
    [SerializeField]
    private double speed2;
    /// <summary>
    /// 球速SS値
    /// </summary>
    [SerializeField]
    private double speed3;
    /// <summary>
    /// 球速SSS値
    /// </summary>
    [SerializeField]
    private double speed4;
    /// <summary>
    /// 球速UGZ値
    /// </summary>
    [SerializeField]
    private double speed5;
    /// <summary>
    /// コントロールB値
    /// </summary>
    [SerializeField]
    private double control0;
    /// <summary>
    /// コントロールA値
    /// </summary>
    [SerializeField]
    private double control1;
    /// <summary>
    /// コントロールS値
    /// </summary>
    [SerializeField]
    private double control2;
    /// <summary>
    /// コントロールSS値
    /// </summary>
    [SerializeField]
    private double control3;
    /// <summary>
    /// コントロールSSS値
    /// </summary>
    [SerializeField]
    private double control4;
    /// <summary>
    /// コントロールUGZ値
    /// </summary>
    [SerializeField]
    private double control5;
    /// <summary>
    /// スタミナB値
    /// </summary>
    [SerializeField]
    private double stamina0;
    /// <summary>
    /// スタミナA値
    /// </summary>
    [SerializeField]
    private double stamina1;
    /// <summary>
    /// スタミナS値
    /// </summary>
    [SerializeField]
    private double stamina2;
    /// <summary>
    /// スタミナSS値
    /// </summary>
    [SerializeField]
    private double stamina3;
    /// <summary>
    /// スタミナSSS値
    /// </summary>
    [SerializeField]
    private double stamina4;
    /// <summary>
    /// スタミナUGZ値
    /// </summary>
    [SerializeField]
    private double stamina5;
    /// <summary>
    /// スライダーB値
    /// </summary>
    [SerializeField]
    private double slider0;
    /// <summary>
    /// スライダーA値
    /// </summary>
    [SerializeField]
    private double slider1;
    /// <summary>
    /// スライダーS値
    /// </summary>
    [SerializeField]
    private double slider2;
    /// <summary>
    /// スライダーSS値
    /// </summary>
    [SerializeField]
    private double slider3;
    /// <summary>
    /// スライダーSSS値
    /// </summary>
    [SerializeField]
    private double slider4;
    /// <summary>
    /// スライダーUGZ値
    /// </summary>
    [SerializeField]
    private double slider5;
    /// <summary>
    /// カーブB値
    /// </summary>
    [SerializeField]
    private double curve0;
    /// <summary>
    /// カーブA値
    /// </summary>
    [SerializeField]
    private double curve1;
    /// <summary>
    /// カーブS値
    /// </summary>
    [SerializeField]
    private double curve2;
    /// <summary>
    /// カーブSS値
    /// </summary>
    [SerializeField]
    private double curve3;
    /// <summary>
    /// カーブSSS値
    /// </summary>
    [SerializeField]
    private double curve4;
    /// <summary>
    /// カーブUGZ値
    /// </summary>
    [SerializeField]
    private double curve5;
    /// <summary>
    /// フォークB値
    /// </summary>
    [SerializeField]
    private double fork0;
    /// <summary>
    /// フォークA値
    /// </summary>
    [SerializeField]
    private double fork1;
    /// <summary>
    /// フォークS値
    /// </summary>
    [SerializeField]
    private double fork2;
    /// <summary>
    /// フォークSS値
    /// </summary>
    [SerializeField]
    private double fork3;
    /// <summary>
    /// フォークSSS値
    /// </summary>
    [SerializeField]
    private double fork4;
    /// <summary>
    /// フォークUGZ値
    /// </summary>
    [SerializeField]
    private double fork5;
    /// <summary>
    /// シンカーB値
    /// </summary>
    [SerializeField]
    private double sinker0;
    /// <summary>
    /// シンカーA値
    /// </summary>
    [SerializeField]
    private double sinker1;
    /// <summary>
    /// シンカーS値
    /// </summary>
    [SerializeField]
    private double sinker2;
    /// <summary>
    /// シンカーSS値
    /// </summary>
    [SerializeField]
    private double sinker3;
    /// <summary>
    /// シンカーSSS値
    /// </summary>
    [SerializeField]
    private double sinker4;
    /// <summary>
    /// シンカーUGZ値
    /// </summary>
    [SerializeField]
    private double sinker5;
    /// <summary>
    /// シュートB値
    /// </summary>
    [SerializeField]
    private double shoot0;
    /// <summary>
    /// シュートA値
    /// </summary>
    [SerializeField]
    private double shoot1;
    /// <summary>
    /// シュートS値
    /// </summary>
    [SerializeField]
    private double shoot2;
    /// <summary>
    /// シュートSS値
    /// </summary>
    [SerializeField]
    private double shoot3;
    /// <summary>
    /// シュートSSS値
    /// </summary>
    [SerializeField]
    private double shoot4;
    /// <summary>
    /// シュートUGZ値
    /// </summary>
    [SerializeField]
    private double shoot5;
    /// <summary>
    /// ミートB値
    /// </summary>
    public double Meet0
    {
        // Tier 0 ends the fallback chain of the Meet tiers: Meet1 to Meet5 return this value when
        // they and every tier between them are stored as 0.
        get
        {
            // There is no lower tier to defer to, so a stored 0 is simply reported as 0. For
            // ordinary numbers this check gives the same result as reading meet0 directly, and
            // this getter never recurses.
            if (meet0 == default(double))
            {
                return 0;
            }
            return meet0;
        }
        // Stores the raw number with no range check. A negative value is kept and returned as is,
        // because only an exact 0 triggers fallback in the higher tiers.
        set
        {
            meet0 = value;
        }
    }
    /// <summary>
    /// ミートA値
    /// </summary>
    public double Meet1
    {
        get
        {
            // A stored 0 in meet1 is treated as unset, and the getter defers to Meet0. For
            // example, meet0 = 30 with meet1 = 0 makes Meet1 return 30, while meet1 = 45 makes it
            // return 45.
            if (meet1 == default(double))
            {
                return Meet0;
            }
            return meet1;
        }
        // Writing 0 here does not give callers a zero stat. It makes Meet1 report Meet0 from then
        // on, until a nonzero value is written.
        set
        {
            meet1 = value;
        }
    }
    /// <summary>
    /// ミートS値
    /// </summary>
    public double Meet2
    {
        get
        {
            // Falls back through the Meet1 property rather than the meet1 field, so the lookup
            // cascades. With meet0 = 30, meet1 = 0 and meet2 = 0, Meet2 calls Meet1, which calls
            // Meet0, and the result is 30.
            if (meet2 == default(double))
            {
                return Meet1;
            }
            return meet2;
        }
        set
        {
            meet2 = value;
        }
    }
    /// <summary>
    /// ミートSS値
    /// </summary>
    public double Meet3
    {
        get
        {
            // Same rule one tier up, so a tier can read 0 only when it and all tiers beneath it
            // are stored as 0. For example, meet0 = 20, meet1 = 35, meet2 = 0 and meet3 = 0 give
            // Meet3 = 35.
            if (meet3 == default(double))
            {
                return Meet2;
            }
            return meet3;
        }
        set
        {
            meet3 = value;
        }
    }
    /// <summary>
    /// ミートSSS値
    /// </summary>
    public double Meet4
    {
        get
        {
            // Gaps may sit in the middle of the chain. With meet2 = 0 and meet4 = 60, Meet4 still
            // returns 60, while Meet3, if also 0, keeps inheriting through Meet2 from Meet1.
            if (meet4 == default(double))
            {
                return Meet3;
            }
            return meet4;
        }
        set
        {
            meet4 = value;
        }
    }
    /// <summary>
    /// ミートUGZ値
    /// </summary>
    public double Meet5
    {
        get
        {
            // The deepest case makes five nested calls: with meet1 to meet5 all 0, Meet5 goes
            // through Meet4, Meet3, Meet2 and Meet1 to Meet0. NextLimit and the other limit
            // methods do not use these properties and see the raw 0 instead.
            if (meet5 == default(double))
            {
                return Meet4;
            }
            return meet5;
        }
        // Setting meet5 changes only this tier. Lower tier getters read only tiers beneath them,
        // so they are unaffected.
        set
        {
            meet5 = value;
        }
    }
    /// <summary>
    /// パワーB値
    /// </summary>
    public double Power0
    {
        get
        {
            // Base of the power chain. As with Meet0, a stored 0 returns 0 and nothing lower is
            // consulted.
            if (power0 == default(double))
            {
                return 0;
            }
            return power0;
        }
        set
        {
            power0 = value;
        }
    }
    /// <summary>
    /// パワーA値
    /// </summary>
    public double Power1
    {
        get
        {
            // Power1 inherits Power0 when power1 is 0. For example, power0 = 50 with power1 = 0
            // gives Power1 = 50.
            if (power1 == default(double))
            {
                return Power0;
            }
            return power1;
        }
        set
        {
            power1 = value;
        }
    }
    /// <summary>
    /// パワーS値
    /// </summary>
    public double Power2
    {
        get
        {
            // Cascades through the Power1 property, so power0 = 50, power1 = 0 and power2 = 0
            // yield 50 after two nested getter calls.
            if (power2 == default(double))
            {
                return Power1;
            }
            return power2;
        }
        set
        {
            power2 = value;
        }
    }
    /// <summary>
    /// パワーSS値
    /// </summary>
    public double Power3
    {
        get
        {
            // power3 = 0 with power2 = 65 reads 65. If power2 is also 0, the read continues down
            // to Power1 and then Power0.
            if (power3 == default(double))
            {
                return Power2;
            }
            return power3;
        }
        set
        {
            power3 = value;
        }
    }
    /// <summary>
    /// パワーSSS値
    /// </summary>
    public double Power4
    {
        get
        {
            // The check compares against default(double), which is 0.0, so the fallback fires only
            // for an exact zero. A stored -0.0 also compares equal and falls back as well.
            if (power4 == default(double))
            {
                return Power3;
            }
            return power4;
        }
        set
        {
            power4 = value;
        }
    }
    /// <summary>
    /// パワーUGZ値
    /// </summary>
    public double Power5
    {
        get
        {
            // When unset, tier 5 of power resolves downward to the highest nonzero power tier
            // below it. If no power tier is set, the result is 0.
            if (power5 == default(double))
            {
                return Power4;
            }
            return power5;
        }
        // The raw field written here is what NextLimit(Power, 4), NextNextLimit(Power, 3) and
        // IsFindValueAfterNextNextLimit read for tier 5, so a 0 written here makes those report 0
        // or skip this tier.
        set
        {
            power5 = value;
        }
    }
    /// <summary>
    /// 走力B値
    /// </summary>
    public double Run0
    {
        get
        {
            // Base of the run chain; it returns run0 with no fallback.
            if (run0 == default(double))
            {
                return 0;
            }
            return run0;
        }
        set
        {
            run0 = value;
        }
    }
    /// <summary>
    /// 走力A値
    /// </summary>
    public double Run1
    {
        get
        {
            // run1 = 0 hands the read to Run0. For example, run0 = 25 makes Run1 read 25.
            if (run1 == default(double))
            {
                return Run0;
            }
            return run1;
        }
        set
        {
            run1 = value;
        }
    }
    /// <summary>
    /// 走力S値
    /// </summary>
    public double Run2
    {
        get
        {
            // Run2 defers through Run1, so run0 = 25, run1 = 0 and run2 = 0 read 25 through two
            // levels of calls.
            if (run2 == default(double))
            {
                return Run1;
            }
            return run2;
        }
        set
        {
            run2 = value;
        }
    }
    /// <summary>
    /// 走力SS値
    /// </summary>
    public double Run3
    {
        get
        {
            if (run3 == default(double))
            {
                return Run2;
            }
            return run3;
        }
        set
        {
            run3 = value;
        }
    }
    /// <summary>
    /// 走力SSS値
    /// </summary>
    public double Run4
    {
        get
        {
            // Run4 stored as 0, with run3 = 0 and run2 = 40, resolves to 40 through Run3 and Run2.
            // It does not continue to Run1 because run2 is nonzero.
            if (run4 == default(double))
            {
                return Run3;
            }
            return run4;
        }
        set
        {
            run4 = value;
        }
    }
    /// <summary>
    /// 走力UGZ値
    /// </summary>
    public double Run5
    {
        get
        {
            // Resolves to the nearest nonzero run tier at or below tier 5. A NaN, unlike 0, is not
            // equal to default(double), so it would be returned rather than replaced.
            if (run5 == default(double))
            {
                return Run4;
            }
            return run5;
        }
        set
        {
            run5 = value;
        }
    }
    /// <summary>
    /// 肩力B値
    /// </summary>
    public double Throw0
    {
        get
        {
            // Base of the throw chain, with no fallback below tier 0.
            if (throw0 == default(double))
            {
                return 0;
            }
            return throw0;
        }
        set
        {
            throw0 = value;
        }
    }
    /// <summary>
    /// 肩力A値
    /// </summary>
    public double Throw1
    {
        get
        {
            // throw1 = 0 makes Throw1 report Throw0. For example, throw0 = 10 with throw1 = 0
            // reads 10.
            if (throw1 == default(double))
            {
                return Throw0;
            }
            return throw1;
        }
        set
        {
            throw1 = value;
        }
    }
    /// <summary>
    /// 肩力S値
    /// </summary>
    public double Throw2
    {
        get
        {
            if (throw2 == default(double))
            {
                return Throw1;
            }
            return throw2;
        }
        set
        {
            throw2 = value;
        }
    }
    /// <summary>
    /// 肩力SS値
    /// </summary>
    public double Throw3
    {
        get
        {
            // Throw3 takes Throw2 when throw3 is 0. For example, throw2 = 48 and throw3 = 0 read
            // 48, whatever throw1 and throw0 hold.
            if (throw3 == default(double))
            {
                return Throw2;
            }
            return throw3;
        }
        set
        {
            throw3 = value;
        }
    }
    /// <summary>
    /// 肩力SSS値
    /// </summary>
    public double Throw4
    {
        get
        {
            // Throw4 cascades through Throw3. throw2 = 55, throw3 = 0 and throw4 = 0 read 55.
            if (throw4 == default(double))
            {
                return Throw3;
            }
            return throw4;
        }
        set
        {
            throw4 = value;
        }
    }
    /// <summary>
    /// 肩力UGZ値
    /// </summary>
    public double Throw5
    {
        get
        {
            if (throw5 == default(double))
            {
                return Throw4;
            }
            return throw5;
        }
        // Setting throw5 to a nonzero value ends its fallback but leaves Throw0 to Throw4
        // unchanged, since none of them reads tier 5.
        set
        {
            throw5 = value;
        }
    }
    /// <summary>
    /// 守備力B値
    /// </summary>
    public double Defensive0
    {
        get
        {
            // Base of the defensive chain. StatusType.Defense in the limit methods reads these
            // same defensive fields, but raw.
            if (defensive0 == default(double))
            {
                return 0;
            }
            return defensive0;
        }
        set
        {
            defensive0 = value;
        }
    }
    /// <summary>
    /// 守備力A値
    /// </summary>
    public double Defensive1
    {
        get
        {
            // Defensive1 inherits Defensive0 when defensive1 is 0. For example, defensive0 = 15
            // with defensive1 = 0 reads 15.
            if (defensive1 == default(double))
            {
                return Defensive0;
            }
            return defensive1;
        }
        set
        {
            defensive1 = value;
        }
    }
    /// <summary>
    /// 守備力S値
    /// </summary>
    public double Defensive2
    {
        get
        {
            // Defensive2 defers through Defensive1, so a zero at tiers 1 and 2 lands on
            // Defensive0.
            if (defensive2 == default(double))
            {
                return Defensive1;
            }
            return defensive2;
        }
        set
        {
            defensive2 = value;
        }
    }
    /// <summary>
    /// 守備力SS値
    /// </summary>
    public double Defensive3
    {
        get
        {
            if (defensive3 == default(double))
            {
                return Defensive2;
            }
            return defensive3;
        }
        set
        {
            defensive3 = value;
        }
    }
    /// <summary>
    /// 守備力SSS値
    /// </summary>
    public double Defensive4
    {
        get
        {
            // defensive4 = 0 with defensive3 = 72 reads 72, without touching tiers 0 to 2.
            if (defensive4 == default(double))
            {
                return Defensive3;
            }
            return defensive4;
        }
        set
        {
            defensive4 = value;
        }
    }
    /// <summary>
    /// 守備力UGZ値
    /// </summary>
    public double Defensive5
    {
        get
        {
            // defensive5 = 0 while defensive4 = 90 reads 90. With defensive1 to defensive5 all 0,
            // it reads defensive0 after five nested calls.
            if (defensive5 == default(double))
            {
                return Defensive4;
            }
            return defensive5;
        }
        set
        {
            defensive5 = value;
        }
    }
    /// <summary>
    /// 球速B値
    /// </summary>
    public double Speed0
    {
        get
        {
            // Base of the speed chain. The getter never looks below tier 0, so an unset speed0
            // reads as 0.
            if (speed0 == default(double))
            {
                return 0;
            }
            return speed0;
        }
        set
        {
            speed0 = value;
        }
    }
    /// <summary>
    /// 球速A値
    /// </summary>
    public double Speed1
    {
        get
        {
            // Speed1 reports Speed0 when speed1 is 0. For example, speed0 = 130 with speed1 = 0
            // reads 130.
            if (speed1 == default(double))
            {
                return Speed0;
            }
            return speed1;
        }
        set
        {
            speed1 = value;
        }
    }
    /// <summary>
    /// 球速S値
    /// </summary>
    public double Speed2
    {
        get
        {
            if (speed2 == default(double))
            {
                return Speed1;
            }
            return speed2;
        }
        set
        {
            speed2 = value;
        }
    }
    /// <summary>
    /// 球速SS値
    /// </summary>
    public double Speed3
    {
        get
        {
            // Speed3 falls back to Speed2, which may itself fall back. With speed1 = 140, speed2 =
            // 0 and speed3 = 0, the result is 140.
            if (speed3 == default(double))
            {
                return Speed2;
            }
            return speed3;
        }
        set
        {
            speed3 = value;
        }
    }
    /// <summary>
    /// 球速SSS値
    /// </summary>
    public double Speed4
    {
        get
        {
            // speed4 = 0 with speed3 = 150 reads 150. A nonzero speed4 is returned unchanged, even
            // if it is lower than speed3, since no ordering between tiers is enforced.
            if (speed4 == default(double))
            {
                return Speed3;
            }
            return speed4;
        }
        set
        {
            speed4 = value;
        }
    }
    /// <summary>
    /// 球速UGZ値
    /// </summary>
    public double Speed5
    {
        get
        {
            // Unset tier 5 of speed resolves to the highest nonzero speed tier below it, or to 0
            // when every speed tier is 0.
            if (speed5 == default(double))
            {
                return Speed4;
            }
            return speed5;
        }
        set
        {
            speed5 = value;
        }
    }
    /// <summary>
    /// コントロールB値
    /// </summary>
    public double Control0
    {
        get
        {
            // Base of the control chain; it returns control0 with no fallback.
            if (control0 == default(double))
            {
                return 0;
            }
            return control0;
        }
        set
        {
            control0 = value;
        }
    }
    /// <summary>
    /// コントロールA値
    /// </summary>
    public double Control1
    {
        get
        {
            // Control1 inherits Control0 when control1 is 0. For example, control0 = 35 with
            // control1 = 0 reads 35.
            if (control1 == default(double))
            {
                return Control0;
            }
            return control1;
        }
        set
        {
            control1 = value;
        }
    }
    /// <summary>
    /// コントロールS値
    /// </summary>
    public double Control2
    {
        get
        {
            // Control2 defers through Control1. control0 = 35, control1 = 0 and control2 = 0 read
            // 35.
            if (control2 == default(double))
            {
                return Control1;
            }
            return control2;
        }
        set
        {
            control2 = value;
        }
    }
    /// <summary>
    /// コントロールSS値
    /// </summary>
    public double Control3
    {
        get
        {
            if (control3 == default(double))
            {
                return Control2;
            }
            return control3;
        }
        set
        {
            control3 = value;
        }
    }
    /// <summary>
    /// コントロールSSS値
    /// </summary>
    public double Control4
    {
        get
        {
            // control4 = 0 with control3 = 66 reads 66.
            if (control4 == default(double))
            {
                return Control3;
            }
            return control4;
        }
        set
        {
            control4 = value;
        }
    }
    /// <summary>
    /// コントロールUGZ値
    /// </summary>
    public double Control5
    {
        get
        {
            // Tier 5 of control cascades down to the nearest nonzero tier, so the same number can
            // be reported by several tiers when the data leaves gaps.
            if (control5 == default(double))
            {
                return Control4;
            }
            return control5;
        }
        set
        {
            control5 = value;
        }
    }
    /// <summary>
    /// スタミナB値
    /// </summary>
    public double Stamina0
    {
        get
        {
            // Base of the stamina chain, with no fallback below tier 0.
            if (stamina0 == default(double))
            {
                return 0;
            }
            return stamina0;
        }
        set
        {
            stamina0 = value;
        }
    }
    /// <summary>
    /// スタミナA値
    /// </summary>
    public double Stamina1
    {
        get
        {
            // Stamina1 reports Stamina0 when stamina1 is 0. For example, stamina0 = 40 with
            // stamina1 = 0 reads 40.
            if (stamina1 == default(double))
            {
                return Stamina0;
            }
            return stamina1;
        }
        set
        {
            stamina1 = value;
        }
    }
    /// <summary>
    /// スタミナS値
    /// </summary>
    public double Stamina2
    {
        get
        {
            if (stamina2 == default(double))
            {
                return Stamina1;
            }
            return stamina2;
        }
        set
        {
            stamina2 = value;
        }
    }
    /// <summary>
    /// スタミナSS値
    /// </summary>
    public double Stamina3
    {
        get
        {
            // Stamina3 takes Stamina2 when stamina3 is 0. stamina2 = 58 and stamina3 = 0 read 58.
            if (stamina3 == default(double))
            {
                return Stamina2;
            }
            return stamina3;
        }
        set
        {
            stamina3 = value;
        }
    }
    /// <summary>
    /// スタミナSSS値
    /// </summary>
    public double Stamina4
    {
        get
        {
            // stamina4 = 0 with stamina3 = 0 and stamina2 = 58 reads 58, two calls down.
            if (stamina4 == default(double))
            {
                return Stamina3;
            }
            return stamina4;
        }
        set
        {
            stamina4 = value;
        }
    }
    /// <summary>
    /// スタミナUGZ値
    /// </summary>
    public double Stamina5
    {
        get
        {
            // Unset tier 5 of stamina resolves to the highest nonzero stamina tier below it, or to
            // 0 if none is set.
            if (stamina5 == default(double))
            {
                return Stamina4;
            }
            return stamina5;
        }
        set
        {
            stamina5 = value;
        }
    }
    /// <summary>
    /// スライダーB値
    /// </summary>
    public double Slider0
    {
        get
        {
            // Base of the slider chain; it returns slider0 with no fallback.
            if (slider0 == default(double))
            {
                return 0;
            }
            return slider0;
        }
        set
        {
            slider0 = value;
        }
    }
    /// <summary>
    /// スライダーA値
    /// </summary>
    public double Slider1
    {
        get
        {
            // Slider1 inherits Slider0 when slider1 is 0. For example, slider0 = 2 with slider1 =
            // 0 reads 2.
            if (slider1 == default(double))
            {
                return Slider0;
            }
            return slider1;
        }
        set
        {
            slider1 = value;
        }
    }
    /// <summary>
    /// スライダーS値
    /// </summary>
    public double Slider2
    {
        get
        {
            // Slider2 defers through Slider1, so zeros at tiers 1 and 2 land on Slider0.
            if (slider2 == default(double))
            {
                return Slider1;
            }
            return slider2;
        }
        set
        {
            slider2 = value;
        }
    }
    /// <summary>
    /// スライダーSS値
    /// </summary>
    public double Slider3
    {
        get
        {
            if (slider3 == default(double))
            {
                return Slider2;
            }
            return slider3;
        }
        set
        {
            slider3 = value;
        }
    }
    /// <summary>
    /// スライダーSSS値
    /// </summary>
    public double Slider4
    {
        get
        {
            // slider4 = 0 with slider3 = 5 reads 5.
            if (slider4 == default(double))
            {
                return Slider3;
            }
            return slider4;
        }
        set
        {
            slider4 = value;
        }
    }
    /// <summary>
    /// スライダーUGZ値
    /// </summary>
    public double Slider5
    {
        get
        {
            // Tier 5 of slider falls back to the nearest nonzero slider tier below it, or to 0
            // when all slider tiers are 0.
            if (slider5 == default(double))
            {
                return Slider4;
            }
            return slider5;
        }
        set
        {
            slider5 = value;
        }
    }
    /// <summary>
    /// カーブB値
    /// </summary>
    public double Curve0
    {
        get
        {
            // Base of the curve chain, with no fallback below tier 0.
            if (curve0 == default(double))
            {
                return 0;
            }
            return curve0;
        }
        set
        {
            curve0 = value;
        }
    }
    /// <summary>
    /// カーブA値
    /// </summary>
    public double Curve1
    {
        get
        {
            // Curve1 reports Curve0 when curve1 is 0. For example, curve0 = 1 with curve1 = 0
            // reads 1.
            if (curve1 == default(double))
            {
                return Curve0;
            }
            return curve1;
        }
        set
        {
            curve1 = value;
        }
    }
    /// <summary>
    /// カーブS値
    /// </summary>
    public double Curve2
    {
        get
        {
            if (curve2 == default(double))
            {
                return Curve1;
            }
            return curve2;
        }
        set
        {
            curve2 = value;
        }
    }
    /// <summary>
    /// カーブSS値
    /// </summary>
    public double Curve3
    {
        get
        {
            // Curve3 falls back through Curve2 and, if that is also 0, through Curve1.
            if (curve3 == default(double))
            {
                return Curve2;
            }
            return curve3;
        }
        set
        {
            curve3 = value;
        }
    }
    /// <summary>
    /// カーブSSS値
    /// </summary>
    public double Curve4
    {
        get
        {
            // curve4 = 0 with curve3 = 4 reads 4.
            if (curve4 == default(double))
            {
                return Curve3;
            }
            return curve4;
        }
        set
        {
            curve4 = value;
        }
    }
    /// <summary>
    /// カーブUGZ値
    /// </summary>
    public double Curve5
    {
        get
        {
            // Unset tier 5 of curve resolves to the highest nonzero curve tier below it, or to 0.
            if (curve5 == default(double))
            {
                return Curve4;
            }
            return curve5;
        }
        set
        {
            curve5 = value;
        }
    }
    /// <summary>
    /// フォークB値
    /// </summary>
    public double Fork0
    {
        get
        {
            // Base of the fork chain; it returns fork0 with no fallback.
            if (fork0 == default(double))
            {
                return 0;
            }
            return fork0;
        }
        set
        {
            fork0 = value;
        }
    }
    /// <summary>
    /// フォークA値
    /// </summary>
    public double Fork1
    {
        get
        {
            // Fork1 inherits Fork0 when fork1 is 0. For example, fork0 = 3 with fork1 = 0 reads 3.
            if (fork1 == default(double))
            {
                return Fork0;
            }
            return fork1;
        }
        set
        {
            fork1 = value;
        }
    }
    /// <summary>
    /// フォークS値
    /// </summary>
    public double Fork2
    {
        get
        {
            if (fork2 == default(double))
            {
                return Fork1;
            }
            return fork2;
        }
        set
        {
            fork2 = value;
        }
    }
    /// <summary>
    /// フォークSS値
    /// </summary>
    public double Fork3
    {
        get
        {
            // Fork3 defers through Fork2. fork1 = 3, fork2 = 0 and fork3 = 0 read 3.
            if (fork3 == default(double))
            {
                return Fork2;
            }
            return fork3;
        }
        set
        {
            fork3 = value;
        }
    }
    /// <summary>
    /// フォークSSS値
    /// </summary>
    public double Fork4
    {
        get
        {
            // fork4 = 0 with fork3 = 6 reads 6.
            if (fork4 == default(double))
            {
                return Fork3;
            }
            return fork4;
        }
        set
        {
            fork4 = value;
        }
    }
    /// <summary>
    /// フォークUGZ値
    /// </summary>
    public double Fork5
    {
        get
        {
            // Tier 5 of fork cascades down to the nearest nonzero fork tier, or to 0 when none is
            // set.
            if (fork5 == default(double))
            {
                return Fork4;
            }
            return fork5;
        }
        set
        {
            fork5 = value;
        }
    }
    /// <summary>
    /// シンカーB値
    /// </summary>
    public double Sinker0
    {
        get
        {
            // Base of the sinker chain, with no fallback below tier 0.
            if (sinker0 == default(double))
            {
                return 0;
            }
            return sinker0;
        }
        set
        {
            sinker0 = value;
        }
    }
    /// <summary>
    /// シンカーA値
    /// </summary>
    public double Sinker1
    {
        get
        {
            // Sinker1 reports Sinker0 when sinker1 is 0. For example, sinker0 = 2 with sinker1 = 0
            // reads 2.
            if (sinker1 == default(double))
            {
                return Sinker0;
            }
            return sinker1;
        }
        set
        {
            sinker1 = value;
        }
    }
    /// <summary>
    /// シンカーS値
    /// </summary>
    public double Sinker2
    {
        get
        {
            if (sinker2 == default(double))
            {
                return Sinker1;
            }
            return sinker2;
        }
        set
        {
            sinker2 = value;
        }
    }
    /// <summary>
    /// シンカーSS値
    /// </summary>
    public double Sinker3
    {
        get
        {
            // Sinker3 falls back through Sinker2 when sinker3 is 0.
            if (sinker3 == default(double))
            {
                return Sinker2;
            }
            return sinker3;
        }
        set
        {
            sinker3 = value;
        }
    }
    /// <summary>
    /// シンカーSSS値
    /// </summary>
    public double Sinker4
    {
        get
        {
            // sinker4 = 0 with sinker3 = 0 and sinker2 = 4 reads 4.
            if (sinker4 == default(double))
            {
                return Sinker3;
            }
            return sinker4;
        }
        set
        {
            sinker4 = value;
        }
    }
    /// <summary>
    /// シンカーUGZ値
    /// </summary>
    public double Sinker5
    {
        get
        {
            // Unset tier 5 of sinker resolves to the highest nonzero sinker tier below it, or to
            // 0.
            if (sinker5 == default(double))
            {
                return Sinker4;
            }
            return sinker5;
        }
        set
        {
            sinker5 = value;
        }
    }
    /// <summary>
    /// シュートB値
    /// </summary>
    public double Shoot0
    {
        get
        {
            // Base of the shoot chain; it returns shoot0 with no fallback.
            if (shoot0 == default(double))
            {
                return 0;
            }
            return shoot0;
        }
        set
        {
            shoot0 = value;
        }
    }
    /// <summary>
    /// シュートA値
    /// </summary>
    public double Shoot1
    {
        get
        {
            // Shoot1 inherits Shoot0 when shoot1 is 0. For example, shoot0 = 1 with shoot1 = 0
            // reads 1.
            if (shoot1 == default(double))
            {
                return Shoot0;
            }
            return shoot1;
        }
        set
        {
            shoot1 = value;
        }
    }
    /// <summary>
    /// シュートS値
    /// </summary>
    public double Shoot2
    {
        get
        {
            if (shoot2 == default(double))
            {
                return Shoot1;
            }
            return shoot2;
        }
        set
        {
            shoot2 = value;
        }
    }
    /// <summary>
    /// シュートSS値
    /// </summary>
    public double Shoot3
    {
        get
        {
            // Shoot3 defers through Shoot2, and through Shoot1 if that is 0 as well.
            if (shoot3 == default(double))
            {
                return Shoot2;
            }
            return shoot3;
        }
        set
        {
            shoot3 = value;
        }
    }
    /// <summary>
    /// シュートSSS値
    /// </summary>
    public double Shoot4
    {
        get
        {
            // shoot4 = 0 with shoot3 = 5 reads 5.
            if (shoot4 == default(double))
            {
                return Shoot3;
            }
            return shoot4;
        }
        set
        {
            shoot4 = value;
        }
    }
    /// <summary>
    /// シュートUGZ値
    /// </summary>
    public double Shoot5
    {
        get
        {
            // Tier 5 of shoot falls back to the nearest nonzero shoot tier below it. With shoot1
            // to shoot5 all 0, it makes five nested calls ending at Shoot0.
            if (shoot5 == default(double))
            {
                return Shoot4;
            }
            return shoot5;
        }
        // The stored value is used raw by the limit methods. Only the getters apply the zero
        // fallback.
        set
        {
            shoot5 = value;
        }
    }
    /// <summary>
    /// 成長スピード
    /// </summary>
    public int GrowthSpeed { get; set; }
    /// <summary>
    /// 運ポイント
    /// </summary>
    public int LuckPoint { get; set; }
    /// <summary>
    /// 解放ターン
    /// </summary>
    public int UnlockTurn { get; set; }
    /// <summary>
    /// スターメンバー
    /// </summary>
    public int StarMember { get; set; }
    /// <summary>
    /// 価格
    /// </summary>
    public int Price { get; set; }
    /// <summary>
    /// ステータス種類
    /// </summary>
    public enum LimitterStatusType
    {
        /// <summary>
        /// Names tiers 1 to 4 of the 13 tiered stats in stat order, four per stat, 52 members in
        /// all; tiers 0 and 5 have no member. Numbering is implicit, so Meet1 is 0 and Shoot4 is
        /// 51. A member's value divided by 4 gives the stat's position in StatusType, and the
        /// remainder plus 1 gives the tier. For example, Power3 is 6, which gives stat 1 (Power)
        /// and tier 3.
        /// </summary>
        Meet1,
        Meet2,
        Meet3,
        Meet4,
        Power1,
        Power2,
        Power3,
        Power4,
        Run1,
        Run2,
        Run3,
        Run4,
        Throw1,
        Throw2,
        Throw3,
        Throw4,
        Defensive1,
        Defensive2,
        Defensive3,
        Defensive4,
        Speed1,
        Speed2,
        Speed3,
        Speed4,
        Control1,
        Control2,
        Control3,
        Control4,
        Stamina1,
        Stamina2,
        Stamina3,
        Stamina4,
        Slider1,
        Slider2,
        Slider3,
        Slider4,
        Curve1,
        Curve2,
        Curve3,
        Curve4,
        Fork1,
        Fork2,
        Fork3,
        Fork4,
        Sinker1,
        Sinker2,
        Sinker3,
        Sinker4,
        Shoot1,
        Shoot2,
        Shoot3,
        Shoot4,
    }
    /// <summary>
    /// ステータス種類
    /// </summary>
    public enum StatusType
    {
        /// <summary>
        /// The first 13 members, Meet (0) through Shoot (12), follow the same order as the indexes
        /// of GetStatusName and GetStatusEnum, so GetStatusEnum(i) equals (StatusType)i for i from
        /// 0 to 12. Defense selects the defensive fields.
        /// </summary>
        Meet,
        Power,
        Run,
        Throw,
        Defense,
        Speed,
        Control,
        Stamina,
        Slider,
        Curve,
        Fork,
        Sinker,
        Shoot,
        /// <summary>
        /// Pitcher through LastGroup correspond to the single-value aptitude properties, which have
        /// no tiers. NextLimit, NextNextLimit and PreviousLimit return 0 for them,
        /// IsFindValueAfterNextNextLimit returns false, and GetStatusEnum never produces them.
        /// </summary>
        Pitcher,
        Catcher,
        First,
        Second,
        Third,
        Short,
        Outfielder,
        TopGroup,
        MiddleGroup,
        LastGroup
    }
    /// <summary>
    /// ステータス限界値
    /// </summary>
    /// <param name="type">ステータス種類</param>
    /// <param name="level">レベル</param>
    public double NextLimit(StatusType type, int level)
    {
        // Returns the raw stored value of the tier one above level, so level 0 reads tier 1 and
        // level 4 reads tier 5. It reads the private fields, not the tier properties, so an unset
        // tier returns 0 instead of the inherited value. For example, with meet0 = 30 and meet1 =
        // 0, NextLimit(Meet, 0) is 0 while Meet1 is 30.
        switch (type)
        {
            case StatusType.Meet:
                switch (level)
                {
                    // Levels 0 to 4 are handled because there is no tier above 5. Level 5,
                    // negative levels and larger ones match no case, break out, and end at the
                    // final return 0.
                    case 0:
                        return meet1;
                    case 1:
                        return meet2;
                    case 2:
                        return meet3;
                    case 3:
                        return meet4;
                    case 4:
                        // Level 4 is the last level with a tier above it, and returns meet5 as
                        // stored.
                        return meet5;
                }
                // Reached only when level matched no case; it leaves the outer switch so control
                // reaches the shared return 0.
                break;
            case StatusType.Power:
                switch (level)
                {
                    case 0:
                        return power1;
                    case 1:
                        return power2;
                    case 2:
                        return power3;
                    case 3:
                        return power4;
                    case 4:
                        return power5;
                }
                break;
            case StatusType.Run:
                switch (level)
                {
                    case 0:
                        return run1;
                    case 1:
                        return run2;
                    case 2:
                        return run3;
                    case 3:
                        return run4;
                    case 4:
                        return run5;
                }
                break;
            case StatusType.Throw:
                switch (level)
                {
                    case 0:
                        return throw1;
                    case 1:
                        return throw2;
                    case 2:
                        return throw3;
                    case 3:
                        return throw4;
                    case 4:
                        return throw5;
                }
                break;
            // The Defense member maps onto the defensive fields.
            case StatusType.Defense:
                switch (level)
                {
                    case 0:
                        return defensive1;
                    case 1:
                        return defensive2;
                    case 2:
                        return defensive3;
                    case 3:
                        return defensive4;
                    case 4:
                        return defensive5;
                }
                break;
            case StatusType.Speed:
                switch (level)
                {
                    case 0:
                        return speed1;
                    case 1:
                        return speed2;
                    case 2:
                        return speed3;
                    case 3:
                        return speed4;
                    case 4:
                        return speed5;
                }
                break;
            case StatusType.Control:
                switch (level)
                {
                    case 0:
                        return control1;
                    case 1:
                        return control2;
                    case 2:
                        return control3;
                    case 3:
                        return control4;
                    case 4:
                        return control5;
                }
                break;
            case StatusType.Stamina:
                switch (level)
                {
                    case 0:
                        return stamina1;
                    case 1:
                        return stamina2;
                    case 2:
                        return stamina3;
                    case 3:
                        return stamina4;
                    case 4:
                        return stamina5;
                }
                break;
            case StatusType.Slider:
                switch (level)
                {
                    case 0:
                        return slider1;
                    case 1:
                        return slider2;
                    case 2:
                        return slider3;
                    case 3:
                        return slider4;
                    case 4:
                        return slider5;
                }
                break;
            case StatusType.Curve:
                switch (level)
                {
                    case 0:
                        return curve1;
                    case 1:
                        return curve2;
                    case 2:
                        return curve3;
                    case 3:
                        return curve4;
                    case 4:
                        return curve5;
                }
                break;
            case StatusType.Fork:
                switch (level)
                {
                    case 0:
                        return fork1;
                    case 1:
                        return fork2;
                    case 2:
                        return fork3;
                    case 3:
                        return fork4;
                    case 4:
                        return fork5;
                }
                break;
            case StatusType.Sinker:
                switch (level)
                {
                    case 0:
                        return sinker1;
                    case 1:
                        return sinker2;
                    case 2:
                        return sinker3;
                    case 3:
                        return sinker4;
                    case 4:
                        return sinker5;
                }
                break;
            case StatusType.Shoot:
                switch (level)
                {
                    case 0:
                        return shoot1;
                    case 1:
                        return shoot2;
                    case 2:
                        return shoot3;
                    case 3:
                        return shoot4;
                    case 4:
                        return shoot5;
                }
                break;
        }
        // Reached for unmatched levels and for the ten aptitude types, which have no case. Callers
        // cannot tell this 0 apart from a tier stored as 0.
        return 0;
    }
    /// <summary>
    /// ステータス限界値の先の値を取得
    /// </summary>
    /// <param name="type">ステータス種類</param>
    /// <param name="level">レベル</param>
    public double NextNextLimit(StatusType type, int level)
    {
        // Returns the raw value two tiers above level: level 0 reads tier 2 and level 3 reads tier
        // 5. As in NextLimit, the fields are read without fallback, so an unset tier gives 0.
        switch (type)
        {
            case StatusType.Meet:
                switch (level)
                {
                    // Only levels 0 to 3 have a tier two above them. Level 4 would need tier 6, so
                    // it and level 5 fall through to return 0. For example, level 2 for Meet
                    // returns meet4.
                    case 0:
                        return meet2;
                    case 1:
                        return meet3;
                    case 2:
                        return meet4;
                    case 3:
                        return meet5;
                }
                // An unmatched level breaks out to the shared return 0 below.
                break;
            case StatusType.Power:
                switch (level)
                {
                    case 0:
                        return power2;
                    case 1:
                        return power3;
                    case 2:
                        return power4;
                    case 3:
                        return power5;
                }
                break;
            case StatusType.Run:
                switch (level)
                {
                    case 0:
                        return run2;
                    case 1:
                        return run3;
                    case 2:
                        return run4;
                    case 3:
                        return run5;
                }
                break;
            case StatusType.Throw:
                switch (level)
                {
                    case 0:
                        return throw2;
                    case 1:
                        return throw3;
                    case 2:
                        return throw4;
                    case 3:
                        return throw5;
                }
                break;
            case StatusType.Defense:
                switch (level)
                {
                    case 0:
                        return defensive2;
                    case 1:
                        return defensive3;
                    case 2:
                        return defensive4;
                    case 3:
                        return defensive5;
                }
                break;
            case StatusType.Speed:
                switch (level)
                {
                    case 0:
                        return speed2;
                    case 1:
                        return speed3;
                    case 2:
                        return speed4;
                    case 3:
                        return speed5;
                }
                break;
            case StatusType.Control:
                switch (level)
                {
                    case 0:
                        return control2;
                    case 1:
                        return control3;
                    case 2:
                        return control4;
                    case 3:
                        return control5;
                }
                break;
            case StatusType.Stamina:
                switch (level)
                {
                    case 0:
                        return stamina2;
                    case 1:
                        return stamina3;
                    case 2:
                        return stamina4;
                    case 3:
                        return stamina5;
                }
                break;
            case StatusType.Slider:
                switch (level)
                {
                    case 0:
                        return slider2;
                    case 1:
                        return slider3;
                    case 2:
                        return slider4;
                    case 3:
                        return slider5;
                }
                break;
            case StatusType.Curve:
                switch (level)
                {
                    case 0:
                        return curve2;
                    case 1:
                        return curve3;
                    case 2:
                        return curve4;
                    case 3:
                        return curve5;
                }
                break;
            case StatusType.Fork:
                switch (level)
                {
                    case 0:
                        return fork2;
                    case 1:
                        return fork3;
                    case 2:
                        return fork4;
                    case 3:
                        return fork5;
                }
                break;
            case StatusType.Sinker:
                switch (level)
                {
                    case 0:
                        return sinker2;
                    case 1:
                        return sinker3;
                    case 2:
                        return sinker4;
                    case 3:
                        return sinker5;
                }
                break;
            case StatusType.Shoot:
                switch (level)
                {
                    case 0:
                        return shoot2;
                    case 1:
                        return shoot3;
                    case 2:
                        return shoot4;
                    case 3:
                        return shoot5;
                }
                break;
        }
        // This same 0 is returned for an unset tier, an out-of-range level and a type with no
        // tiers.
        return 0;
    }
    /// <summary>
    /// ステータス限界値の先の値を取得
    /// レベルが進んだ先に値が存在するか
    /// </summary>
    /// <param name="type">ステータス種類</param>
    /// <param name="level">レベル</param>
    public bool IsFindValueAfterNextNextLimit(StatusType type, int level)
    {
        // Reports whether any tier from level + 2 up to 5 is stored as nonzero, scanning upward.
        // In other words, it tells whether NextNextLimit's tier, or any tier beyond it, holds a
        // value. It returns true at the first nonzero tier found.
        switch (type)
        {
            case StatusType.Meet:
                // i runs from level up to 3, and step i checks tier i + 2. For example, level 1
                // checks meet3, meet4 and then meet5; with only meet5 = 80 set, the third step
                // returns true. For level 4 or above the loop body never runs, so the method
                // returns false.
                for (int i = level; i < 4; i++)
                {
                    // With a negative level, the early iterations match no case and do nothing
                    // until i reaches 0, so any negative level behaves like level 0.
                    switch (i)
                    {
                        case 0:
                            // Exact comparison with 0.0, the same test the getters use for unset.
                            // A stored -0.0 counts as unset here too.
                            if (meet2 != default(double))
                            {
                                return true;
                            }
                            break;
                        case 1:
                            if (meet3 != default(double))
                            {
                                return true;
                            }
                            break;
                        case 2:
                            if (meet4 != default(double))
                            {
                                return true;
                            }
                            break;
                        // The last step looks at tier 5, the top tier, so nothing above it is ever
                        // checked.
                        case 3:
                            if (meet5 != default(double))
                            {
                                return true;
                            }
                            break;
                    }
                }
                // Leaving the loop without a hit breaks out of the type switch to the final return
                // false.
                break;
            case StatusType.Power:
                for (int i = level; i < 4; i++)
                {
                    switch (i)
                    {
                        case 0:
                            if (power2 != default(double))
                            {
                                return true;
                            }
                            break;
                        case 1:
                            if (power3 != default(double))
                            {
                                return true;
                            }
                            break;
                        case 2:
                            if (power4 != default(double))
                            {
                                return true;
                            }
                            break;
                        case 3:
                            if (power5 != default(double))
                            {
                                return true;
                            }
                            break;
                    }
                }
                break;
            case StatusType.Run:
                for (int i = level; i < 4; i++)
                {
                    switch (i)
                    {
                        case 0:
                            if (run2 != default(double))
                            {
                                return true;
                            }
                            break;
                        case 1:
                            if (run3 != default(double))
                            {
                                return true;
                            }
                            break;
                        case 2:
                            if (run4 != default(double))
                            {
                                return true;
                            }
                            break;
                        case 3:
                            if (run5 != default(double))
                            {
                                return true;
                            }
                            break;
                    }
                }
                break;
            case StatusType.Throw:
                for (int i = level; i < 4; i++)
                {
                    switch (i)
                    {
                        case 0:
                            if (throw2 != default(double))
                            {
                                return true;
                            }
                            break;
                        case 1:
                            if (throw3 != default(double))
                            {
                                return true;
                            }
                            break;
                        case 2:
                            if (throw4 != default(double))
                            {
                                return true;
                            }
                            break;
                        case 3:
                            if (throw5 != default(double))
                            {
                                return true;
                            }
                            break;
                    }
                }
                break;
            case StatusType.Defense:
                for (int i = level; i < 4; i++)
                {
                    switch (i)
                    {
                        case 0:
                            if (defensive2 != default(double))
                            {
                                return true;
                            }
                            break;
                        case 1:
                            if (defensive3 != default(double))
                            {
                                return true;
                            }
                            break;
                        case 2:
                            if (defensive4 != default(double))
                            {
                                return true;
                            }
                            break;
                        case 3:
                            if (defensive5 != default(double))
                            {
                                return true;
                            }
                            break;
                    }
                }
                break;
            case StatusType.Speed:
                for (int i = level; i < 4; i++)
                {
                    switch (i)
                    {
                        case 0:
                            if (speed2 != default(double))
                            {
                                return true;
                            }
                            break;
                        case 1:
                            if (speed3 != default(double))
                            {
                                return true;
                            }
                            break;
                        case 2:
                            if (speed4 != default(double))
                            {
                                return true;
                            }
                            break;
                        case 3:
                            if (speed5 != default(double))
                            {
                                return true;
                            }
                            break;
                    }
                }
                break;
            case StatusType.Control:
                for (int i = level; i < 4; i++)
                {
                    switch (i)
                    {
                        case 0:
                            if (control2 != default(double))
                            {
                                return true;
                            }
                            break;
                        case 1:
                            if (control3 != default(double))
                            {
                                return true;
                            }
                            break;
                        case 2:
                            if (control4 != default(double))
                            {
                                return true;
                            }
                            break;
                        case 3:
                            if (control5 != default(double))
                            {
                                return true;
                            }
                            break;
                    }
                }
                break;
            case StatusType.Stamina:
                for (int i = level; i < 4; i++)
                {
                    switch (i)
                    {
                        case 0:
                            if (stamina2 != default(double))
                            {
                                return true;
                            }
                            break;
                        case 1:
                            if (stamina3 != default(double))
                            {
                                return true;
                            }
                            break;
                        case 2:
                            if (stamina4 != default(double))
                            {
                                return true;
                            }
                            break;
                        case 3:
                            if (stamina5 != default(double))
                            {
                                return true;
                            }
                            break;
                    }
                }
                break;
            case StatusType.Slider:
                for (int i = level; i < 4; i++)
                {
                    switch (i)
                    {
                        case 0:
                            if (slider2 != default(double))
                            {
                                return true;
                            }
                            break;
                        case 1:
                            if (slider3 != default(double))
                            {
                                return true;
                            }
                            break;
                        case 2:
                            if (slider4 != default(double))
                            {
                                return true;
                            }
                            break;
                        case 3:
                            if (slider5 != default(double))
                            {
                                return true;
                            }
                            break;
                    }
                }
                break;
            case StatusType.Curve:
                for (int i = level; i < 4; i++)
                {
                    switch (i)
                    {
                        case 0:
                            if (curve2 != default(double))
                            {
                                return true;
                            }
                            break;
                        case 1:
                            if (curve3 != default(double))
                            {
                                return true;
                            }
                            break;
                        case 2:
                            if (curve4 != default(double))
                            {
                                return true;
                            }
                            break;
                        case 3:
                            if (curve5 != default(double))
                            {
                                return true;
                            }
                            break;
                    }
                }
                break;
            case StatusType.Fork:
                for (int i = level; i < 4; i++)
                {
                    switch (i)
                    {
                        case 0:
                            if (fork2 != default(double))
                            {
                                return true;
                            }
                            break;
                        case 1:
                            if (fork3 != default(double))
                            {
                                return true;
                            }
                            break;
                        case 2:
                            if (fork4 != default(double))
                            {
                                return true;
                            }
                            break;
                        case 3:
                            if (fork5 != default(double))
                            {
                                return true;
                            }
                            break;
                    }
                }
                break;
            case StatusType.Sinker:
                for (int i = level; i < 4; i++)
                {
                    switch (i)
                    {
                        case 0:
                            if (sinker2 != default(double))
                            {
                                return true;
                            }
                            break;
                        case 1:
                            if (sinker3 != default(double))
                            {
                                return true;
                            }
                            break;
                        case 2:
                            if (sinker4 != default(double))
                            {
                                return true;
                            }
                            break;
                        case 3:
                            if (sinker5 != default(double))
                            {
                                return true;
                            }
                            break;
                    }
                }
                break;
            case StatusType.Shoot:
                for (int i = level; i < 4; i++)
                {
                    switch (i)
                    {
                        case 0:
                            if (shoot2 != default(double))
                            {
                                return true;
                            }
                            break;
                        case 1:
                            if (shoot3 != default(double))
                            {
                                return true;
                            }
                            break;
                        case 2:
                            if (shoot4 != default(double))
                            {
                                return true;
                            }
                            break;
                        case 3:
                            if (shoot5 != default(double))
                            {
                                return true;
                            }
                            break;
                    }
                }
                break;
        }
        // Reached when no tier in range is set, when level is 4 or higher, or when the type is one
        // of the aptitude members, which have no case.
        return false;
    }
    /// <summary>
    /// ステータス前の値を取得
    /// </summary>
    /// <param name="type">ステータス種類</param>
    /// <param name="level">レベル</param>
    public double PreviousLimit(StatusType type, int level)
    {
        // Returns the raw value of the tier at level itself. For the same level, PreviousLimit
        // gives tier level, NextLimit gives tier level + 1 and NextNextLimit gives tier level + 2.
        switch (type)
        {
            case StatusType.Meet:
                switch (level)
                {
                    // Levels 0 to 4 are handled, but level 5 is not. Tier 5 can be read only
                    // through the properties, NextLimit(type, 4) or NextNextLimit(type, 3).
                    case 0:
                        // Reads meet0 directly. For ordinary values this equals Meet0, but from
                        // level 1 up an unset tier returns 0 here where the property would inherit
                        // a lower tier.
                        return meet0;
                    case 1:
                        return meet1;
                    case 2:
                        return meet2;
                    case 3:
                        return meet3;
                    // Level 4 returns meet4 raw. A zero here does not mean the stat reads 0
                    // through Meet4.
                    case 4:
                        return meet4;
                }
                break;
            case StatusType.Power:
                switch (level)
                {
                    case 0:
                        return power0;
                    case 1:
                        return power1;
                    case 2:
                        return power2;
                    case 3:
                        return power3;
                    case 4:
                        return power4;
                }
                break;
            case StatusType.Run:
                switch (level)
                {
                    case 0:
                        return run0;
                    case 1:
                        return run1;
                    case 2:
                        return run2;
                    case 3:
                        return run3;
                    case 4:
                        return run4;
                }
                break;
            case StatusType.Throw:
                switch (level)
                {
                    case 0:
                        return throw0;
                    case 1:
                        return throw1;
                    case 2:
                        return throw2;
                    case 3:
                        return throw3;
                    case 4:
                        return throw4;
                }
                break;
            case StatusType.Defense:
                switch (level)
                {
                    case 0:
                        return defensive0;
                    case 1:
                        return defensive1;
                    case 2:
                        return defensive2;
                    case 3:
                        return defensive3;
                    case 4:
                        return defensive4;
                }
                break;
            case StatusType.Speed:
                switch (level)
                {
                    case 0:
                        return speed0;
                    case 1:
                        return speed1;
                    case 2:
                        return speed2;
                    case 3:
                        return speed3;
                    case 4:
                        return speed4;
                }
                break;
            case StatusType.Control:
                switch (level)
                {
                    case 0:
                        return control0;
                    case 1:
                        return control1;
                    case 2:
                        return control2;
                    case 3:
                        return control3;
                    case 4:
                        return control4;
                }
                break;
            case StatusType.Stamina:
                switch (level)
                {
                    case 0:
                        return stamina0;
                    case 1:
                        return stamina1;
                    case 2:
                        return stamina2;
                    case 3:
                        return stamina3;
                    case 4:
                        return stamina4;
                }
                break;
            case StatusType.Slider:
                switch (level)
                {
                    case 0:
                        return slider0;
                    case 1:
                        return slider1;
                    case 2:
                        return slider2;
                    case 3:
                        return slider3;
                    case 4:
                        return slider4;
                }
                break;
            case StatusType.Curve:
                switch (level)
                {
                    case 0:
                        return curve0;
                    case 1:
                        return curve1;
                    case 2:
                        return curve2;
                    case 3:
                        return curve3;
                    case 4:
                        return curve4;
                }
                break;
            case StatusType.Fork:
                switch (level)
                {
                    case 0:
                        return fork0;
                    case 1:
                        return fork1;
                    case 2:
                        return fork2;
                    case 3:
                        return fork3;
                    case 4:
                        return fork4;
                }
                break;
            case StatusType.Sinker:
                switch (level)
                {
                    case 0:
                        return sinker0;
                    case 1:
                        return sinker1;
                    case 2:
                        return sinker2;
                    case 3:
                        return sinker3;
                    case 4:
                        return sinker4;
                }
                break;
            case StatusType.Shoot:
                switch (level)
                {
                    case 0:
                        return shoot0;
                    case 1:
                        return shoot1;
                    case 2:
                        return shoot2;
                    case 3:
                        return shoot3;
                    case 4:
                        return shoot4;
                }
                break;
        }
        // Default for unmatched levels and for the aptitude types.
        return 0;
    }
    /// <summary>
    /// 派閥種別からレア種類を取得
    /// </summary>
    public string GetRareName()
    {
        // Fetches a record for this SerialId from the DbData singleton instead of using this
        // instance's own TypeId, so the label follows whatever that lookup returns. The lookup
        // runs on every call.
        var member = SingletonMonoBehaviour<DbData>.Instance.getMemberParameters(this.SerialId);
        // TypeId 1 to 4 map to n, r, sr and ssr. Any other value, including 0 and 5, falls through
        // to the final return.
        switch (member.TypeId)
        {
            case 1:
                return "n";
            case 2:
                return "r";
            case 3:
                return "sr";
            case 4:
                return "ssr";
        }
        // Default label for any TypeId outside 1 to 4.
        return "ur";
    }
    /// <summary>
    /// 派閥種別からレア種類を取得
    /// </summary>
    public string GetRareName2()
    {
        // Runs the same lookup as GetRareName on its own. The two methods share the mapping, but
        // this one returns upper-case labels.
        var member = SingletonMonoBehaviour<DbData>.Instance.getMemberParameters(this.SerialId);
        // 1 gives N, 2 gives R, 3 gives SR and 4 gives SSR.
        switch (member.TypeId)
        {
            case 1:
                return "N";
            case 2:
                return "R";
            case 3:
                return "SR";
            case 4:
                return "SSR";
        }
        // Any other TypeId yields UR, matching the lowercase ur from GetRareName.
        return "UR";
    }
    /// <summary>
    /// 派閥種別からレア種類を画像パス
    /// </summary>
    public string GetRareImagePath()
    {
        // Appends the lowercase label from GetRareName to a fixed folder prefix. TypeId 3 gives
        // Sprites/Common/Rare/icon_rare_sr, and an unmapped TypeId gives icon_rare_ur.
        return "Sprites/Common/Rare/icon_rare_" + GetRareName();
    }
    /// <summary>
    /// ステータスの種類を日本語名を取得
    /// </summary>
    public string GetStatusName(int index)
    {
        // Indexes 0 to 12 follow the StatusType order from Meet through Shoot, so GetStatusName(i)
        // names GetStatusEnum(i). Only 0 to 11 are matched explicitly.
        switch (index)
        {
            case 0:
                return "ミート";
            case 1:
                return "パワー";
            case 2:
                return "走力";
            case 3:
                return "肩力";
            case 4:
                return "守備力";
            case 5:
                return "球速";
            case 6:
                return "コントロール";
            case 7:
                return "スタミナ";
            case 8:
                return "スライダー";
            case 9:
                return "カーブ";
            case 10:
                return "フォーク";
            case 11:
                return "シンカー";
            // The default covers 12 and every other index, including negative ones. Out-of-range
            // input is therefore reported as the shoot name rather than rejected.
            default:
                return "シュート";
        }
    }
    /// <summary>
    /// ステータスの種類を列挙型ので取得
    /// </summary>
    public StatusType GetStatusEnum(int index)
    {
        // Maps an index to a StatusType in declaration order, matching a direct cast for 0 to 12.
        switch (index)
        {
            case 0:
                return StatusType.Meet;
            case 1:
                return StatusType.Power;
            case 2:
                return StatusType.Run;
            case 3:
                return StatusType.Throw;
            case 4:
                return StatusType.Defense;
            case 5:
                return StatusType.Speed;
            case 6:
                return StatusType.Control;
            case 7:
                return StatusType.Stamina;
            case 8:
                return StatusType.Slider;
            case 9:
                return StatusType.Curve;
            case 10:
                return StatusType.Fork;
            case 11:
                return StatusType.Sinker;
            // Any index outside 0 to 11 gives Shoot, so an index such as 13 or -1 is treated as
            // Shoot and the aptitude members Pitcher to LastGroup are never returned.
            default:
                return StatusType.Shoot;
        }
    }
}
