/*
 * Regenerates stamina over real time and adjusts it on request, keeping the values in GameData:
 * CurrentStamina, MaxStamina and FirstStaminaLostTime, the moment the current recovery interval
 * started. Update starts the timer once stamina drops below max, counts down one freshTime
 * interval, then grants a point for each full interval elapsed and restarts or clears the timer,
 * saving GameData after every timer change. Minute, Second and IsStaminaMax expose the countdown
 * for display. For positive amounts the add methods stop at MaxStamina and the minus methods at
 * zero, while SetStamina and SetMaxStamina write values unchecked.
 */
using System;
using UnityEngine;

public class StaminaController : SingletonMonoBehaviour<StaminaController> {

    #region Member

    #region Public

    #region Get

    public int Minute
    { get { return minute; } }
    public int Second
    { get { return second; } }
    public bool IsStaminaMax
    { get { return isStaminaMax; } }
    public int GetAddStamina
    { get { return addStamina; } }

    #endregion
    #region Set


    #endregion

    #endregion

    #region Private
    /// <summary>
    /// Seconds per recovered point; FirstStaminaLostTime plus this is when the next point arrives.
    /// </summary>
    const int freshTime = 60;
    int minute;
    int second;
    bool isStart;
    bool isStaminaMax;
    /// <summary>
    /// How much the last AddStamina(int) call actually added after capping; 0 when it added
    /// nothing.
    /// </summary>
    int addStamina;
    #endregion

    #endregion
    #region MonoBehaviour methods

    // Use this for initialization
    private void Start () {
        // Sets the initial flag before the first Update; only exact equality counts as full.
        if (SingletonMonoBehaviour<GameData>.Instance.CurrentStamina.Equals(SingletonMonoBehaviour<GameData>.Instance.MaxStamina))
        {
            isStaminaMax = true;
        }
        else
        {
            isStaminaMax = false;
        }
    }

    // Update is called once per frame
    void Update () {
        if (!isStart)
        {
            if (SingletonMonoBehaviour<GameData>.Instance.CurrentStamina < SingletonMonoBehaviour<GameData>.Instance.MaxStamina)
            {
                // An existing timestamp is kept, so a timer already saved in GameData carries over
                // instead of restarting.
                if (!SingletonMonoBehaviour<GameData>.Instance.FirstStaminaLostTime.HasValue)
                {
                    SingletonMonoBehaviour<GameData>.Instance.FirstStaminaLostTime = DateTime.Now;
                    SingletonMonoBehaviour<GameData>.Instance.Save();
                }
                isStaminaMax = false;
                isStart = true;
            }
            else
            {
                isStaminaMax = true;
            }
            
        }

        if (isStart)
        {
            if (SingletonMonoBehaviour<GameData>.Instance.CurrentStamina < SingletonMonoBehaviour<GameData>.Instance.MaxStamina)
            {
                try
                {
                    // Negative once the interval has passed; its magnitude is the overshoot in
                    // seconds.
                    TimeSpan diff = SingletonMonoBehaviour<GameData>.Instance.FirstStaminaLostTime.Value.AddSeconds(freshTime) - DateTime.Now;
                    minute = diff.Minutes;
                    second = diff.Seconds;

                    // Example: stamina lost 150 s ago gives diff -90; one point here, then 90 > 60
                    // so the loop adds (int)90 / 60 = 1 more, leaving 30 s, and the timer moves to
                    // 30 s ago so the next point comes 30 s later.
                    if (diff.TotalSeconds <= 0)
                    {
                        // スタミナ回復
                        SingletonMonoBehaviour<GameData>.Instance.CurrentStamina++;


                        // 上限-1回以下で
                        if (SingletonMonoBehaviour<GameData>.Instance.CurrentStamina < SingletonMonoBehaviour<GameData>.Instance.MaxStamina)
                        {
                            // 次の時刻を設定しなおす　
                            if (freshTime < (diff.TotalSeconds * -1))
                            {
                                // 超えた秒数
                                Double totalSeconds = (diff.TotalSeconds * -1);
                                // Each pass grants a point only while below max, and only then
                                // deducts one interval from the leftover seconds.
                                for (int i = 0; i < (int)(diff.TotalSeconds * -1) / freshTime; i++)
                                {
                                    // スタミナ回復
                                    if (SingletonMonoBehaviour<GameData>.Instance.CurrentStamina < SingletonMonoBehaviour<GameData>.Instance.MaxStamina)
                                    {
                                        SingletonMonoBehaviour<GameData>.Instance.CurrentStamina++;
                                        totalSeconds -= freshTime;
                                    }
                                }


                                // 上限-1回以下で
                                if (SingletonMonoBehaviour<GameData>.Instance.CurrentStamina < SingletonMonoBehaviour<GameData>.Instance.MaxStamina)
                                {
                                    // Back-dating by the leftover keeps partial progress toward
                                    // the next point.
                                    SingletonMonoBehaviour<GameData>.Instance.FirstStaminaLostTime = DateTime.Now.AddSeconds(-(totalSeconds));
                                }
                                else
                                {
                                    SingletonMonoBehaviour<GameData>.Instance.FirstStaminaLostTime = null;
                                }
                            }
                            else
                            {
                                // With at most one interval of overshoot the leftover is dropped;
                                // the cleared time is restamped with now on the next frame.
                                SingletonMonoBehaviour<GameData>.Instance.FirstStaminaLostTime = null;
                            }

                        }
                        else
                        {
                            SingletonMonoBehaviour<GameData>.Instance.FirstStaminaLostTime = null;
                        }
                        // Clearing isStart sends the next frame back through the first block,
                        // which restarts the timer if stamina is still short.
                        isStart = false;
                        SingletonMonoBehaviour<GameData>.Instance.Save();
                    }
                }
                catch (Exception)
                {
                    // Any failure, such as FirstStaminaLostTime having no value, clears the timer
                    // so the next frame starts a fresh one.
                    SingletonMonoBehaviour<GameData>.Instance.FirstStaminaLostTime = null;
                    isStart = false;
                    SingletonMonoBehaviour<GameData>.Instance.Save();
                }
            }
            else
            {
                // Stamina reached max by other means, so the running timer is dropped.
                SingletonMonoBehaviour<GameData>.Instance.FirstStaminaLostTime = null;
                isStart = false;
                SingletonMonoBehaviour<GameData>.Instance.Save();
            }
        }
    }



    #endregion

    /// <summary>
    /// Adds exactly 2 only when both fit; otherwise nothing changes and it returns false.
    /// </summary>
    public bool AddStamina()
    {
        if(SingletonMonoBehaviour<GameData>.Instance.CurrentStamina + 2 <= SingletonMonoBehaviour<GameData>.Instance.MaxStamina)
        {
            SingletonMonoBehaviour<GameData>.Instance.CurrentStamina += 2;
            return true;
        }
        return false;
    }
    public bool AddStamina(int stamina)
    {
        // Example: current 4, max 5, stamina 3 fills to 5, sets addStamina to 1 and returns true;
        // at max it returns false with addStamina 0.
        addStamina = 0;
        if (SingletonMonoBehaviour<GameData>.Instance.CurrentStamina.Equals(SingletonMonoBehaviour<GameData>.Instance.MaxStamina))
        {
            return false;
        }

        if (SingletonMonoBehaviour<GameData>.Instance.CurrentStamina + stamina <= SingletonMonoBehaviour<GameData>.Instance.MaxStamina)
        {
            SingletonMonoBehaviour<GameData>.Instance.CurrentStamina += stamina;
            addStamina = stamina;
            return true;
        }

        int current = SingletonMonoBehaviour<GameData>.Instance.CurrentStamina;
        SingletonMonoBehaviour<GameData>.Instance.CurrentStamina = SingletonMonoBehaviour<GameData>.Instance.MaxStamina;
        addStamina = SingletonMonoBehaviour<GameData>.Instance.MaxStamina - current;
        return true;
    }

    public bool MinusStamina()
    {
        if (0 <= SingletonMonoBehaviour<GameData>.Instance.CurrentStamina - 1)
        {
            SingletonMonoBehaviour<GameData>.Instance.CurrentStamina -= 1;
            return true;
        }
        return false;
    }
    public bool MinusStamina(int stamina)
    {
        // Returns false only at zero; a cost larger than what is left empties stamina and still
        // returns true, so 2 minus 5 gives 0.
        if (SingletonMonoBehaviour<GameData>.Instance.CurrentStamina.Equals(0))
        {
            return false;
        }

        if (0 <= SingletonMonoBehaviour<GameData>.Instance.CurrentStamina - stamina)
        {
            SingletonMonoBehaviour<GameData>.Instance.CurrentStamina -= stamina;
            return true;
        }

        SingletonMonoBehaviour<GameData>.Instance.CurrentStamina = 0;
        return true;
    }

    /// <summary>
    /// Neither setter clamps or saves GameData.
    /// </summary>
    public void SetStamina(int stamina)
    {
        SingletonMonoBehaviour<GameData>.Instance.CurrentStamina = stamina;
    }
    public void SetMaxStamina(int stamina)
    {
        SingletonMonoBehaviour<GameData>.Instance.MaxStamina = stamina;
    }

    public bool canAddStamina()
    {
        return SingletonMonoBehaviour<GameData>.Instance.CurrentStamina < SingletonMonoBehaviour<GameData>.Instance.MaxStamina ? true : false;
    }
}
