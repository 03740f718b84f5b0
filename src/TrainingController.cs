/*
 * Runs the training screen: the player picks one of six trainings, stops a moving marker with a
 * tap, and the marker's position is graded as fail, success, great or excellent. Pressing the
 * first button of a pair loads that training's three status gains from DbData at the current
 * training level and shows its info panel. Pressing the pair's second button sizes and places the
 * stop zones, and from then on every Update slides the Target along the track. A tap raises
 * finishFlg and saveFlg. The next Update saves, spends stamina and calls judge, which adds points,
 * may grant stamina, a ticket or a training level on an excellent grade, and raises member
 * statuses through updateStatus and calculateUpStatus on any grade but fail. The result lines are
 * paged into TextController; once all text is shown, a click hands control to
 * TrainingNextScenesProcess, with GameData saved on entry, after the tap and after judging.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.EventSystems;

// トレーニング画面制御
public class TrainingController : MonoBehaviour {

    /// <summary>
    /// Public references set up outside this class: the A to F button pairs (the first button
    /// selects a training, the second starts it), the moving Target, the MoveZone track, and the
    /// five StopZones whose positions and widths judge compares against.
    /// </summary>
    public GameObject Training;
    public GameObject TrainingButtonGroup1;
    public GameObject TrainingButtonGroup2;
    public GameObject TrainingInfo;
    public GameObject StopZone1;
    public GameObject StopZone2;
    public GameObject StopZone3;
    public GameObject StopZone4;
    public GameObject StopZone5;
    public GameObject Target;
    public GameObject MoveZone;
    public GameObject TrainingA1Button;
    public GameObject TrainingB1Button;
    public GameObject TrainingC1Button;
    public GameObject TrainingD1Button;
    public GameObject TrainingE1Button;
    public GameObject TrainingF1Button;
    public GameObject TrainingA2Button;
    public GameObject TrainingB2Button;
    public GameObject TrainingC2Button;
    public GameObject TrainingD2Button;
    public GameObject TrainingE2Button;
    public GameObject TrainingF2Button;
    public GameObject TrainingInfoText;
    public GameObject BottomBackButton;
    public GameObject Result;
    public GameObject TrainingInfoTextObj;
    public GameObject TapButton;
    public HeaderController _HeaderController;
    /// <summary>
    /// Up1Image to Up9Image show the Degree of Meet, Power, Run, Throw, Defence, Speed, Controll,
    /// Stamina and BreakingBall in that order and are filled by setTrainingInfo; TrainingImage1 to
    /// TrainingImage6 are the pictures for trainings 1 to 6.
    /// </summary>
    public Image Up1Image;
    public Image Up2Image;
    public Image Up3Image;
    public Image Up4Image;
    public Image Up5Image;
    public Image Up6Image;
    public Image Up7Image;
    public Image Up8Image;
    public Image Up9Image;
    public Sprite TrainingImage1;
    public Sprite TrainingImage2;
    public Sprite TrainingImage3;
    public Sprite TrainingImage4;
    public Sprite TrainingImage5;
    public Sprite TrainingImage6;

    // 成功度
    private enum trainingResult : int {

        /// <summary>失敗</summary>
        fail = 1,
        /// <summary>成功</summary>
        success = 2,
        /// <summary>大成功</summary>
        great = 3,
        /// <summary>超成功</summary>
        excellent = 4,
    }

    /// <summary>トレーニングデータ</summary>
    private TrainingEntity trainingData;

    /// <summary>テキスト</summary>
    private Text gameInfo;
    /// <summary>移動スピード</summary>
    private float moveSpeed;
    /// <summary>動ける場所</summary>
    private float moveZoneMin, moveZoneMax;
    /// <summary>止まる場所1</summary>
    private float stopZone1Size;
    /// <summary>止まる場所2</summary>
    private float stopZone2Size;
    /// <summary>止まる場所3</summary>
    private float stopZone3Size;
    /// <summary>止まる場所4</summary>
    private float stopZone4Size;
    /// <summary>止まる場所5</summary>
    private float stopZone5Size;
    /// <summary>目標サイズ</summary>
    private float targetSize;
    /// <summary>成功範囲サイズ</summary>
    private float successZoneSize;
    /// <summary>スタートフラグ</summary>
    private bool defaultFlg;
    /// <summary>終了フラグ</summary>
    private bool finishFlg;
    /// <summary>確認フラグ</summary>
    private bool confirmFlg;
    /// <summary>トレーニング種類</summary>
    private int trainingType;

    // 成長ステータス1名
    private string upStatus1Name;
    /// <summary>上昇ステータスタイプ1</summary>
    private MemberParametersEntity.StatusType upStatus1type;
    // 成長ステータス1
    private double upStatus1;
    // 成長ステータス2名
    private string upStatus2Name;
    /// <summary>上昇ステータスタイプ2</summary>
    private MemberParametersEntity.StatusType upStatus2type;
    // 成長ステータス2
    private double upStatus2;
    // 成長ステータス3名
    private string upStatus3Name;
    /// <summary>上昇ステータスタイプ3</summary>
    private MemberParametersEntity.StatusType upStatus3type;
    // 成長ステータス3
    private double upStatus3;

    /// <summary>結果表示テキスト（表示1シーン用）</summary>
    private string resultStatusText;
    /// <summary>すべての結果表示テキスト</summary>
    private List<string> allResultStatusList;
    /// <summary>結果表示テキスト</summary>
    private Text allResultStatusText;
    /// <summary>ロックフラグ</summary>
    private bool lockFlg;
    /// <summary>セーブフラグ</summary>
    private bool saveFlg;
    /// <summary>セーブ終了フラグ</summary>
    private bool isSaveFinished;
    /// <summary>シナリオセットフラグ</summary>
    private bool isSetScenarios;
    /// <summary>判定開始フラグ</summary>
    private bool isJudgeStart;
    /// <summary>ボタン個連打防止フラグ</summary>
    private bool isButtonPressed;
    /// <summary>選択トレーニング</summary>
    private int selectingTraining = -1;
    /// <summary>
    /// Taken from this GameObject in judge. updateProcess reads it only once isSetScenarios is
    /// true, and judge sets that flag after assigning it, so the field is never read while unset.
    /// </summary>
    private TextController textController;

    /// <summary>
    /// Records S5_Training as both the previous and current scene and clears IsEndTraining before
    /// saving, so the saved state has IsEndTraining false until updateProcess sets it after the
    /// tap.
    /// </summary>
    void Start () {
        SingletonMonoBehaviour<GameData>.Instance.PreviousScenesId = (int)ScenesId.S5_Training;
        SingletonMonoBehaviour<GameData>.Instance.CurrentScenesId = (int)ScenesId.S5_Training;
        SingletonMonoBehaviour<GameData>.Instance.IsEndTraining = false;
        SingletonMonoBehaviour<GameData>.Instance.Save();

        // Integer Random.Range excludes its upper bound, so trainingType is 0 or 1. Type 0 is the
        // bouncing layout with zone 1 at the right end; type 1 is the wrap-around layout built
        // around a random point.
        trainingType = UnityEngine.Random.Range(0, 2);
        // TrainingSuccess stays false unless judge grades the tap as success or better.
        SingletonMonoBehaviour<GameData>.Instance.TrainingSuccess = false;

        // Collects every result line for this visit; judge and updateStatus append to it, and
        // judge then pages it into text scenarios.
        allResultStatusList = new List<string>();

        AdManager.ShowBanner (AdManager.BannerPosition.Bottom);
        AdManager.ShowInterAd (0);
    }

    void Update () {
        updateProcess();
    }

    void FixedUpdate() {
    }

    /// <summary>
    /// 更新処理
    /// </summary>
    private void updateProcess() {

        // saveFlg is raised by OnClick_TapButton. Saving here, in the Update after the tap, stores
        // IsEndTraining as true and sets isSaveFinished, which the advance check below waits for.
        if (saveFlg) {
            saveFlg = false;
            SingletonMonoBehaviour<GameData>.Instance.IsEndTraining = true;
            SingletonMonoBehaviour<GameData>.Instance.Save();
            isSaveFinished = true;
        }

        // Advancing needs a started training (defaultFlg), a tap (finishFlg), the post-tap save,
        // and scenarios from judge; lockFlg then stops a second click from calling
        // NextScenesProcess again. In the first Update after the tap, isSetScenarios is still
        // false at this point, so the earliest advance comes in a later frame.
        if (!lockFlg && defaultFlg && isSetScenarios && isSaveFinished && finishFlg) {
            if (textController.IsCompleteDisplayAllTexts && Input.GetMouseButtonDown (0)) {
                lockFlg = true;
                SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click");
                gameObject.GetComponent<TrainingNextScenesProcess>().NextScenesProcess();
            }
        }
        // isJudgeStart makes the stamina cost, judge and the save that follows run once per visit.
        // Before the tap, while defaultFlg is set, each frame moves the target instead.
        if (defaultFlg && finishFlg && !isJudgeStart) {
            isJudgeStart = true;
            SingletonMonoBehaviour<StaminaController>.Instance.MinusStamina(ConstValue.UseStaminaByTurn);
            judge();
            SingletonMonoBehaviour<GameData>.Instance.Save();
        } else if (defaultFlg && !finishFlg) {
            targetMove();
        }
    }

    /// <summary>
    /// 初期位置に戻す
    /// </summary>
    private void defaultPosition() {
        // Places the five stop zones using the widths read by getSize. Type 0 packs them right to
        // left from the track's right end: with moveZoneMax 200 and widths 12, 20, 20, 40, 40, the
        // centres are 194, 178, 158, 128 and 88. Type 1 builds outward from zone 1, with zones 2
        // and 4 to its right and zones 3 and 5 to its left.
        switch (trainingType) {
            case 0:
                StopZone1.transform.localPosition = new Vector2(moveZoneMax - (stopZone1Size / 2), MoveZone.transform.localPosition.y);
                StopZone2.transform.localPosition = new Vector2(moveZoneMax - stopZone1Size - (stopZone2Size / 2), MoveZone.transform.localPosition.y);
                StopZone3.transform.localPosition = new Vector2(moveZoneMax - stopZone1Size - stopZone2Size - (stopZone3Size / 2), MoveZone.transform.localPosition.y);
                StopZone4.transform.localPosition = new Vector2(moveZoneMax - stopZone1Size - stopZone2Size - stopZone3Size - (stopZone4Size / 2), MoveZone.transform.localPosition.y);
                StopZone5.transform.localPosition = new Vector2(moveZoneMax - stopZone1Size - stopZone2Size - stopZone3Size - stopZone4Size - (stopZone5Size / 2), MoveZone.transform.localPosition.y);
                break;
            case 1:
                // Zone 1's centre is drawn from a range that keeps the zones on both sides inside
                // the track: with moveZoneMin -200, moveZoneMax 200 and the widths above, it is
                // drawn between -128 and 128.
                float stopZoneStart = UnityEngine.Random.Range(moveZoneMin + stopZone1Size + stopZone3Size + stopZone5Size, moveZoneMax - (stopZone1Size + stopZone2Size + stopZone4Size));
                StopZone1.transform.localPosition = new Vector2(stopZoneStart, MoveZone.transform.localPosition.y);
                StopZone2.transform.localPosition = new Vector2(stopZoneStart + (stopZone1Size / 2) + (stopZone2Size / 2), MoveZone.transform.localPosition.y);
                StopZone3.transform.localPosition = new Vector2(stopZoneStart - (stopZone1Size / 2) - (stopZone3Size / 2), MoveZone.transform.localPosition.y);
                StopZone4.transform.localPosition = new Vector2(stopZoneStart + (stopZone1Size / 2) + stopZone2Size + (stopZone4Size / 2), MoveZone.transform.localPosition.y);
                StopZone5.transform.localPosition = new Vector2(stopZoneStart - (stopZone1Size / 2) - stopZone3Size - (stopZone5Size / 2), MoveZone.transform.localPosition.y);
                break;
        }
    }

    /// <summary>
    /// 難易度を選択する
    /// </summary>
    /// <param name="difficulty"></param>
    private void selectDifficulty(int difficulty) {
        // Shows the training panel, sets the per-frame speed and the zone widths, then reads the
        // widths back and positions the zones. defaultFlg is set last, so targetMove only runs
        // once the track is laid out.
        Training.SetActive(true);

        // The speed is in local units per rendered frame, because targetMove adds it once per
        // Update. Every handler here passes 3, which gives 15 units per frame.
        switch (difficulty) {
            case 1: moveSpeed = 5.0f; setSize(1); break;
            case 2: moveSpeed = 10.0f; setSize(2); break;
            case 3: moveSpeed = 15.0f; setSize(3); break;
        }

        // getSize must follow setSize so that the widths used by defaultPosition and judge are
        // read after the resize.
        getSize();
        defaultPosition();
        defaultFlg = true;
    }

    /// <summary>
    /// 難易度ごとに止まる場所のサイズ設定
    /// </summary>
    private void setSize(int type) {
        // Only type 3 changes sizes: the Target becomes 10 wide and the stop zones 12, 20, 20, 40
        // and 40, all 65 high. Types 1 and 2 keep the sizes the scene already has.
        switch (type) {
        case 1:
            break;
        case 2:
            break;
        case 3:
            Image zoneImage = GameObjectUtil.GetImageComponent(Target);
            zoneImage.rectTransform.sizeDelta = new Vector2(10f, 65f);
            zoneImage = GameObjectUtil.GetImageComponent(StopZone1);
            zoneImage.rectTransform.sizeDelta = new Vector2(12f, 65f);
            zoneImage = GameObjectUtil.GetImageComponent(StopZone2);
            zoneImage.rectTransform.sizeDelta = new Vector2(20f, 65f);
            zoneImage = GameObjectUtil.GetImageComponent(StopZone3);
            zoneImage.rectTransform.sizeDelta = new Vector2(20f, 65f);
            zoneImage = GameObjectUtil.GetImageComponent(StopZone4);
            zoneImage.rectTransform.sizeDelta = new Vector2(40f, 65f);
            zoneImage = GameObjectUtil.GetImageComponent(StopZone5);
            zoneImage.rectTransform.sizeDelta = new Vector2(40f, 65f);
            break;
        }
    }

    /// <summary>
    /// 動く目標の処理
    /// </summary>
    private void targetMove() {
        // Advances the Target along x by moveSpeed each frame, keeping its centre at least half
        // its width inside the track.
        Vector2 TargetPos = Target.transform.localPosition;
        TargetPos.x += moveSpeed;

        // Type 0 clamps the Target to the edge and flips the sign of the speed, so the marker
        // bounces back and forth.
        if (trainingType == 0) {
            if (TargetPos.x < (moveZoneMin + targetSize)) {
                TargetPos.x = moveZoneMin + targetSize;
                moveSpeed *= -1;
            }

            if ((moveZoneMax - targetSize) < TargetPos.x) {
                TargetPos.x = moveZoneMax - targetSize;
                moveSpeed *= -1;
            }
        }

        // Type 1 only moves right and jumps back to the left edge when it reaches the right limit:
        // with moveZoneMax 200 and a half width of 5, a step from 190 to 205 reaches the limit of
        // 195 and resets to moveZoneMin + 5.
        if (trainingType == 1) {
            if (moveZoneMax - targetSize <= TargetPos.x) {
                TargetPos.x = moveZoneMin + targetSize;
            }
        }

        Target.transform.localPosition = TargetPos;
    }

    /// <summary>
    /// 設定されているサイズを取得
    /// </summary>
    private void getSize() {
        // targetSize is half the Target's width and serves as the edge margin in targetMove; the
        // stop zone sizes below are full widths.
        targetSize = Target.GetComponent<RectTransform>().rect.width / 2;

        RectTransform MoveZone_size = MoveZone.GetComponent<RectTransform>();
        // The track bounds treat MoveZone's localPosition.x as its centre, so a 400-wide zone at x
        // 0 spans -200 to 200. The Target and the stop zones are positioned in the same local
        // space.
        moveZoneMax = MoveZone_size.rect.width / 2 + MoveZone.transform.localPosition.x;
        moveZoneMin = MoveZone.transform.localPosition.x - MoveZone_size.rect.width / 2;

        stopZone1Size = StopZone1.GetComponent<RectTransform>().rect.width;

        stopZone2Size = StopZone2.GetComponent<RectTransform>().rect.width;

        stopZone3Size = StopZone3.GetComponent<RectTransform>().rect.width;

        stopZone4Size = StopZone4.GetComponent<RectTransform>().rect.width;

        stopZone5Size = StopZone5.GetComponent<RectTransform>().rect.width;
    }

    /// <summary>
    /// 結果判定
    /// </summary>
    private void judge() {
        // Grades the Target's position at the moment of the tap, grants the rewards for that
        // grade, and hands the result lines to TextController.
        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_training");
        moveSpeed = 0f;
        Vector2 TargetPos = Target.transform.localPosition;
        Vector2 StopZone1Pos = StopZone1.transform.localPosition;
        Vector2 StopZone2Pos = StopZone2.transform.localPosition;
        Vector2 StopZone3Pos = StopZone3.transform.localPosition;
        Vector2 StopZone4Pos = StopZone4.transform.localPosition;
        Vector2 StopZone5Pos = StopZone5.transform.localPosition;

        Result.SetActive(true);
        // 判定について
        // トレーニング1
        // distance1：止まらなかった場合の終点
        // distance2：止まった場合の終点
        // トレーニング2
        // distance1：手前の終点
        // distance2：奥の終点
        float distance1 = 0f;
        float distance2 = 0f;
        float distance3 = 0f;
        float distance4 = 0f;
        float distance5 = 0f;

        // どちらの場合も距離を計算、距離をサイズで割ってあげることで成功度を判定できます。
        distance1 = Vector2.Distance(TargetPos, StopZone1Pos);
        // Type 0 grades against merged regions: distance2 runs to the centre of zones 2 and 3
        // taken together, and distance3 to the centre of zones 4 and 5. Both are measured at the
        // Target's own y, so only the horizontal gap counts.
        if (trainingType == 0) {
            distance2 = Vector2.Distance(TargetPos, new Vector2(StopZone1Pos.x - (stopZone1Size / 2) - ((stopZone2Size + stopZone3Size) / 2), TargetPos.y));
            distance3 = Vector2.Distance(TargetPos, new Vector2(StopZone1Pos.x - (stopZone1Size / 2) - stopZone2Size - stopZone3Size - ((stopZone4Size + stopZone5Size) / 2), TargetPos.y));
        }
        // Type 1 measures to each zone's own centre, because its zones lie on both sides of zone
        // 1.
        if (trainingType == 1) {
            distance2 = Vector2.Distance(TargetPos, StopZone2Pos);
            distance3 = Vector2.Distance(TargetPos, StopZone3Pos);
            distance4 = Vector2.Distance(TargetPos, StopZone4Pos);
            distance5 = Vector2.Distance(TargetPos, StopZone5Pos);
        }

        //体力（鮮度）　対象ランダム：なし
        //所持金稼ぎ　対象ランダム：なし
        //Status報酬　対象ランダム：する　対象メンバー　訓練選手
        //Ability報酬　対象ランダム：する　対象メンバー　訓練選手

        double bonusRate = SingletonMonoBehaviour<GameData>.Instance.RoundCount < SingletonMonoBehaviour<DbData>.Instance.RoundBonusList.Count 
            ? SingletonMonoBehaviour<DbData>.Instance.RoundBonusList[SingletonMonoBehaviour<GameData>.Instance.RoundCount].BonusRateTraining
            : SingletonMonoBehaviour<DbData>.Instance.RoundBonusList[SingletonMonoBehaviour<DbData>.Instance.RoundBonusList.Count - 1].BonusRateTraining;

        trainingResult? hitTrainingResult = null;

        // 結果詳細判定
        switch (trainingType) {
            case 0:
                // For type 0 with the difficulty 3 sizes, moveZoneMax 200 and the Target at the
                // zones' height: excellent covers x from 188 to 200 around zone 1 at 194, great
                // covers 148 to 188 around 168, success covers 68 to 148 around 108, and anything
                // else fails. At a shared edge, the earlier check wins.
                if (distance1 <= stopZone1Size / 2) {
                    hitTrainingResult = trainingResult.excellent;
                }
                else if (distance2 <= (stopZone2Size + stopZone3Size) / 2) {
                    hitTrainingResult = trainingResult.great;
                }
                else if (distance3 <= (stopZone4Size + stopZone5Size) / 2) {
                    hitTrainingResult = trainingResult.success;
                }
                else {
                    hitTrainingResult = trainingResult.fail;
                }
                break;

            case 1:
                // Type 1 checks zone 1 first, then zones 2 or 3, then zones 4 or 5, each within
                // that zone's own half width.
                if (distance1 <= stopZone1Size / 2 || distance1 <= stopZone1Size / 2) {
                    hitTrainingResult = trainingResult.excellent;
                }
                else if (distance2 <= stopZone2Size / 2 || distance3 <= stopZone3Size / 2) {
                    hitTrainingResult = trainingResult.great;
                }
                else if (distance4 <= stopZone4Size / 2 || distance5 <= stopZone5Size / 2) {
                    hitTrainingResult = trainingResult.success;
                }
                else {
                    hitTrainingResult = trainingResult.fail;
                }
                break;
        }

        //成功：ポイント　bonusRate*10
        //大成功：ポイント　bonusRate*20
        //超成功：ポイント　bonusRate*50
        //失敗：ポイント　bonusRate*0　現在変化なし

        if (hitTrainingResult.HasValue) {
            // Every grade appends its lines to allResultStatusList and sets TrainingSuccess, false
            // for fail and true otherwise. The non-fail grades also run updateStatus, whose member
            // lines come after these.
            switch (hitTrainingResult.Value) {
                case trainingResult.fail:
                    allResultStatusList.Add("失敗！");
                    allResultStatusList.Add(string.Empty);
                    // Points are the constant times bonusRate, which is the training rate of the
                    // RoundBonusList entry at RoundCount, or of the last entry once RoundCount
                    // runs past the list (with 5 entries, RoundCount 7 uses entry 4). The int cast
                    // drops the fraction, so 12.5 becomes 12.
                    SingletonMonoBehaviour<GameData>.Instance.Point += (int)(ConstValue.TrainingFailedPoint * bonusRate);
                    SingletonMonoBehaviour<GameData>.Instance.TrainingSuccess = false;
                    break;
                
                case trainingResult.success:
                    allResultStatusList.Add("成功！");
                    // The shown amount repeats the same truncated product that the next lines add
                    // to Point, so the text and the total agree.
                    allResultStatusList.Add((((int)(ConstValue.TrainingSuccessPoint * bonusRate)).ToString()) + "ポイントを獲得。");
                    allResultStatusList.Add(string.Empty);
                    SingletonMonoBehaviour<GameData>.Instance.Point += (int)(ConstValue.TrainingSuccessPoint * bonusRate);
                    updateStatus(hitTrainingResult.Value);
                    SingletonMonoBehaviour<GameData>.Instance.TrainingSuccess = true;
                    break;

                case trainingResult.great:
                    allResultStatusList.Add("大成功！");
                    allResultStatusList.Add(((int)(ConstValue.TrainingSuperSuccessPoint * bonusRate)).ToString() + "ポイントを獲得。");
                    allResultStatusList.Add(string.Empty);
                    SingletonMonoBehaviour<GameData>.Instance.Point += (int)(ConstValue.TrainingSuperSuccessPoint * bonusRate);
                    updateStatus(hitTrainingResult.Value);
                    SingletonMonoBehaviour<GameData>.Instance.TrainingSuccess = true;
                    break;

                case trainingResult.excellent:
                    allResultStatusList.Add("超成功！");
                    allResultStatusList.Add(((int)(ConstValue.TrainingUltraSuccessPoint * bonusRate)).ToString() + "ポイントを獲得。");
                    SingletonMonoBehaviour<GameData>.Instance.Point += (int)(ConstValue.TrainingUltraSuccessPoint * bonusRate);

                    // The return value of AddStamina only decides whether the recovery line is
                    // shown.
                    if (SingletonMonoBehaviour<StaminaController>.Instance.AddStamina()) {
                        allResultStatusList.Add("鮮度が2回復しました。");
                    }

                    // ちゅうせん券　超成功時発生　100回に1回発生
                    if (UnityEngine.Random.Range(0, 100) < 1) {
                        allResultStatusList.Add("ちゅうせん券1枚を獲得しました。");
                        SingletonMonoBehaviour<GameData>.Instance.Ticket += 1;
                    }

                    // レベルアップ　ランダムなトレーニング１つ　100回の内の4回発生
                    if (UnityEngine.Random.Range(0, 100) < 4) {
                        // Picks a training index from 0 to TrainingTypeCount - 1. A training
                        // already at NomalTrainingLevelMax gets neither a level nor a line.
                        int randomNum = UnityEngine.Random.Range(0, ConstValue.TrainingTypeCount);   // トレーニング種類

                        if (SingletonMonoBehaviour<GameData>.Instance.TrainingLevelList[randomNum] < ConstValue.NomalTrainingLevelMax) {
                            // levelUpValue is 1, reduced to the remaining gap whenever one more
                            // level would go past NomalTrainingLevelMax.
                            int levelUpValue = 1;

                            if (SingletonMonoBehaviour<GameData>.Instance.TrainingLevelList[randomNum] < ConstValue.NomalTrainingLevelMax && ConstValue.NomalTrainingLevelMax < SingletonMonoBehaviour<GameData>.Instance.TrainingLevelList[randomNum] + levelUpValue) {
                                levelUpValue = ConstValue.NomalTrainingLevelMax - SingletonMonoBehaviour<GameData>.Instance.TrainingLevelList[randomNum];
                            }
                            else {
                                levelUpValue = 1;
                            }

                            // Indexes 0 to 5 follow the same order as trainings 1 to 6 on the
                            // selection buttons and as TrainingLevelList.
                            switch (randomNum) {
                                case 0:
                                    allResultStatusList.Add("打撃練習レベルが");
                                    break;
                                case 1:
                                    allResultStatusList.Add("守備練習レベルが");
                                    break;
                                case 2:
                                    allResultStatusList.Add("走りこみ練習レベルが");
                                    break;
                                case 3:
                                    allResultStatusList.Add("座学練習レベルが");
                                    break;
                                case 4:
                                    allResultStatusList.Add("遠投練習レベルが");
                                    break;
                                case 5:
                                    allResultStatusList.Add("ピッチング練習レベルが");
                                    break;
                            }

                            // The level change is appended to the label just added rather than
                            // stored as a new entry, so batting at level 3 reads 打撃練習レベルが3→4にアップ！
                            // followed by a blank line from the two newlines.
                            allResultStatusList[allResultStatusList.Count - 1] += SingletonMonoBehaviour<GameData>.Instance.TrainingLevelList[randomNum] + ""
                                + "→" + (SingletonMonoBehaviour<GameData>.Instance.TrainingLevelList[randomNum] + levelUpValue) + "にアップ！\n\n";

                            // The level is raised after the message is built, so the message can
                            // show both the old and the new level.
                            SingletonMonoBehaviour<GameData>.Instance.TrainingLevelList[randomNum] += levelUpValue;
                        }
                    }

                    //Status報酬　対象ランダム：する　対象メンバー　訓練選手
                    //Ability報酬　対象ランダム：する　対象メンバー　訓練選手

                    allResultStatusList.Add(string.Empty);
                    updateStatus(hitTrainingResult.Value);
                    SingletonMonoBehaviour<GameData>.Instance.TrainingSuccess = true;
                    break;
            }
        }

        // Refreshes the header after Point changed above.
        _HeaderController.DisplayPoint();
        
        // Pages the result lines into scenarios of 17 entries each: with 20 entries, page one
        // holds entries 0 to 16 and page two holds 17 to 19. An entry that contains its own
        // newlines, such as a level-up line, makes its page taller than 17 lines.
        var scenario = new List<string>();
        var count = 0;
        foreach (var resultStatus in allResultStatusList) {
            if (count % 17 == 0) {
                scenario.Add(resultStatus + "\r\n");
            } else {
                scenario[scenario.Count - 1] += resultStatus + "\r\n";
            }
            count++;
        }
        // TextController is looked up only here, and isSetScenarios is set after SetScenarios, so
        // updateProcess never reads an unset controller.
        textController = gameObject.GetComponent<TextController>();
        textController.SetScenarios(scenario);
        isSetScenarios = true;
    }

    /// <summary>指導者補正値の取得</summary>
    private float getCoachCorrectValue() {
        // Finds the coach whose SerialId matches GameData.Coach, then that coach's skill, and
        // returns the skill's GrowthSpeed as a fraction, so 120 gives 1.2. With no matching coach,
        // the SkillId of the new CoachEntity is matched instead. With no matching skill it returns
        // 0, which zeroes every gain because calculateUpStatus multiplies by this value.
        CoachEntity coach = new CoachEntity();
        float coachValue = 0f;
        foreach (CoachEntity cacheEntity in SingletonMonoBehaviour<DbData>.Instance.CoachList) {
            if (cacheEntity.SerialId == SingletonMonoBehaviour<GameData>.Instance.Coach) {
                coach = cacheEntity;
                break;
            }
        }

        foreach (CoachSkillEntity cacheSkillEntity in SingletonMonoBehaviour<DbData>.Instance.CoachSkillList) {
            if (coach.SkillId == cacheSkillEntity.SkillId) {
                coachValue = cacheSkillEntity.GrowthSpeed / 100f;
                break;
            }
        }
        return coachValue;
    }

    /// <summary>管理者補正値の取得</summary>
    private float getManagerCorrectValue() {
        // Same lookup as getCoachCorrectValue, over ManagerList and ManagerSkillList and keyed by
        // GameData.Manager. It also returns 0 when no skill matches, and that value multiplies
        // every gain.
        ManagerEntity manager = new ManagerEntity();
        float managerValue = 0f;
        foreach (ManagerEntity managerEntity in SingletonMonoBehaviour<DbData>.Instance.ManagerList) {
            if (managerEntity.SerialId == SingletonMonoBehaviour<GameData>.Instance.Manager) {
                manager = managerEntity;
                break;
            }
        }

        foreach (ManagerSkillEntity managerSkillEntity in SingletonMonoBehaviour<DbData>.Instance.ManagerSkillList) {
            if (manager.SkillId == managerSkillEntity.SkillId) {
                managerValue = managerSkillEntity.GrowthSpeed / 100f;
                break;
            }
        }
        return managerValue;
    }

    /// <summary>
    ///  ステータスを更新する
    /// </summary>
    /// <param name="result">トレーニング結果</param>
    private void updateStatus(trainingResult result) {

        // Both factors are read once and shared by every member and status in this pass.
        float coachCorrectValue = getCoachCorrectValue();
        float managerCorrectValue = getManagerCorrectValue();
        List<MemberData> cacheData = new List<MemberData>();
        // Groups 0 to 3 are FielderList, PitcherList, SubMember1List and SubMember2List. The group
        // index is passed on to calculateUpStatus, which halves gains for group 3.
        for (int i = 0; i < 4; i++) {
            switch (i) {
                case 0: cacheData = SingletonMonoBehaviour<GameData>.Instance.FielderList; break;
                case 1: cacheData = SingletonMonoBehaviour<GameData>.Instance.PitcherList; break;
                case 2: cacheData = SingletonMonoBehaviour<GameData>.Instance.SubMember1List; break;
                default: cacheData = SingletonMonoBehaviour<GameData>.Instance.SubMember2List; break;
            }

            foreach (MemberData member in cacheData) {
                //WOWの場合は処理を行わない
                if (member.Rot == MemberData.MemberRotType.Wow) {
                    // Members with the Wow rot get no gain and no line.
                    continue;
                }
                // original holds the member's base parameters from DbData: its GrowthSpeed scales
                // the gains and its MemberId supplies the display name.
                MemberParametersEntity original = SingletonMonoBehaviour<DbData>.Instance.getMemberParameters(member.SerialId);
                //価値数値の計算
                for (int j = 0; j < 3; j++) {
                    // Each of the three trained statuses set by setUpStatusData is handled in
                    // turn, with its own base value, type and display name.
                    double upValue;
                    MemberParametersEntity.StatusType type;
                    string statusName;
                    double limitvalue = 0;
                    switch (j) {
                        case 0:
                            upValue = GameDataCalculate.FloorToDouble(calculateUpStatus(result, original, member, upStatus1, coachCorrectValue, managerCorrectValue, i), 1);
                            type = upStatus1type;
                            statusName = upStatus1Name;
                            break;
                        case 1:
                            upValue = GameDataCalculate.FloorToDouble(calculateUpStatus(result, original, member, upStatus2, coachCorrectValue, managerCorrectValue, i), 1);
                            type = upStatus2type;
                            statusName = upStatus2Name;
                            break;
                        default:
                            upValue = GameDataCalculate.FloorToDouble(calculateUpStatus(result, original, member, upStatus3, coachCorrectValue, managerCorrectValue, i), 1);
                            type = upStatus3type;
                            statusName = upStatus3Name;
                            break;
                    }

                    //変化球以外
                    if (type != MemberParametersEntity.StatusType.Slider) {
                        // A gain applies only when it is nonzero and the status is still below the
                        // limit from GetLimitStatusValue(type, 1).
                        limitvalue = member.GetLimitStatusValue(type, 1);
                        if (upValue != 0 && member.StatusList[(int)type] < limitvalue) {
                            // When the current value, rounded to one decimal, plus the gain
                            // reaches the limit, the status is set to the limit and the line shows
                            // only the gap: at 48.7 with limit 50 and gain 2.0 it shows 1.3.
                            // Otherwise the gain is added and rounded: 45.0 plus 2.0 shows 2 and
                            // stores 47.0.
                            if (limitvalue <= Math.Round(member.StatusList[(int)type], 1) + upValue) {
                                allResultStatusList.Add("<color=#0000FF>" + SingletonMonoBehaviour<DbData>.Instance.getMember(original.MemberId).Name + "の" + statusName + "が" + string.Format("{0:0.#}", Math.Round(limitvalue - member.StatusList[(int)type],1)) + "上がった!</color>");
                                member.StatusList[(int)type] = limitvalue;
                                //限界突破可能な場合、凸リストに追加
                                if (member.IsCanLimitBreak(type)) {
                                    SingletonMonoBehaviour<GameData>.Instance.LimitBreakMemberSerialIdList.Add(member.SerialId);
                                    SingletonMonoBehaviour<GameData>.Instance.LimitBreakMemberStatusTypeList.Add(type);
                                }
                            }
                            else {
                                allResultStatusList.Add("<color=#0000FF>" + SingletonMonoBehaviour<DbData>.Instance.getMember(original.MemberId).Name + "の" + statusName + "が" + string.Format("{0:0.#}", upValue) + "上がった!</color>");
                                member.StatusList[(int)type] = Math.Round(member.StatusList[(int)type] + upValue, 1);
                            }
                            member.KeepUpperLimit(type);
                        }
                    }
                    //変化球の場合
                    else {
                        // The Slider type stands for every breaking-ball status. The loop walks
                        // StatusList from Slider to Shoot by offset, which relies on those
                        // StatusType values being consecutive, and applies the same gain to each
                        // one still below its limit.
                        int breakingBallOffset = 0;
                        // maxUpValue keeps the largest single gain among those statuses, so one
                        // line reports the biggest change rather than a sum. Statuses already at
                        // their limit add nothing but still advance the offset.
                        double maxUpValue = 0.0;
                        //数値がある場合のみ処理
                        if (upValue != 0) {
                            //変化球ステータスを順に処理
                            for (int sliderType = (int)MemberParametersEntity.StatusType.Slider; sliderType <= (int)MemberParametersEntity.StatusType.Shoot; sliderType++) {
                                limitvalue = member.GetLimitStatusValue((MemberParametersEntity.StatusType)((int)type + breakingBallOffset), 1);
                                if (member.StatusList[(int)type + breakingBallOffset] < limitvalue) {
                                    // Unlike the branch above, this test rounds the sum of the
                                    // current value and the gain before comparing it with the
                                    // limit.
                                    if (limitvalue <= Math.Round(member.StatusList[(int)type + breakingBallOffset] + upValue, 1)) {
                                        if (maxUpValue < Math.Round(limitvalue - member.StatusList[(int)type + breakingBallOffset], 1)) {
                                            maxUpValue = Math.Round(limitvalue - member.StatusList[(int)type + breakingBallOffset], 1);
                                        }
                                        member.StatusList[(int)type + breakingBallOffset] = limitvalue;
                                        //限界突破可能な場合、凸リストに追加
                                        if (member.IsCanLimitBreak(original.GetStatusEnum((int)type + breakingBallOffset))) {
                                            SingletonMonoBehaviour<GameData>.Instance.LimitBreakMemberSerialIdList.Add(member.SerialId);
                                            SingletonMonoBehaviour<GameData>.Instance.LimitBreakMemberStatusTypeList.Add(original.GetStatusEnum((int)type + breakingBallOffset));
                                        }
                                    }
                                    else {
                                        if (maxUpValue < upValue) {
                                            maxUpValue = upValue;
                                        }
                                        member.StatusList[(int)type + breakingBallOffset] = Math.Round(member.StatusList[(int)type + breakingBallOffset] + upValue, 1);
                                    }
                                    member.KeepUpperLimit((MemberParametersEntity.StatusType)((int)type + breakingBallOffset));
                                }
                                breakingBallOffset++;
                            }
                            //ステータスに変動がある場合のみ表示用リストへ追加
                            if (maxUpValue != 0.0) {
                                // No line is added when every breaking-ball status was already at
                                // its limit, because maxUpValue then stays 0.
                                allResultStatusList.Add("<color=#0000FF>" + SingletonMonoBehaviour<DbData>.Instance.getMember(original.MemberId).Name + "の" + statusName + "が" + string.Format("{0:0.#}", GameDataCalculate.FloorToDouble(maxUpValue, 1)) + "上がった!</color>");
                            }
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// ステータスアップ数値の計算
    /// </summary>
    /// <param name="result">結果</param>
    /// <param name="original">初期値</param>
    /// <param name="member">現在値</param>
    /// <param name="trainingValue">トレーニングの数値</param>
    /// <param name="type">メンバー区分</param>
    /// <returns>再取得数値</returns>
    private double calculateUpStatus(trainingResult result, MemberParametersEntity original, MemberData member, double trainingValue, float coachCorrectValue, float managerCorrectValue, int type) {

        // 成功度
        double success = 0;
        // 成長係数
        double growth = 0;
        // 総合力の補正は全トレーニング共通
        double totalPowerValue = 0;
        // GrowthSpeed is stored as a percentage, so 110 becomes 1.1.
        growth = (original.GrowthSpeed / 100.0);
        totalPowerValue = member.GetTotalPowerCorrectValue();

        // 結果詳細判定
        switch (result) {
            // Grade factors are 1.3 for excellent, 1.1 for great, 1.0 for success and 0 for fail.
            case trainingResult.excellent:
                success = 1.3;
                break;
            case trainingResult.great:
                success = 1.1;
                break;
            case trainingResult.success:
                success = 1.0;
                break;
            case trainingResult.fail:
                success = 0;
                break;
        }

        // トレーニング数値 * 成功度 * 成長係数 * 総合力補正 * 指導者補正値 * 管理者補正値
        double returnVal = (trainingValue * success * growth * totalPowerValue * coachCorrectValue * managerCorrectValue);
        // 控えメンバー2の場合は、上がる数値が半分になる
        if (type == 3) {
            // Group 3 (SubMember2List) gets half. For example, trainingValue 2.0, excellent 1.3,
            // growth 1.1, total power 1.0, coach 1.2 and manager 1.0 multiply to 3.432, and a
            // group 3 member gets 1.716.
            returnVal /= 2;
        }
        return returnVal;

    }

    #region トレーニングの選択・詳細
    /// <summary>
    /// First button of a pair: selects a training and shows its details. Choosing a different
    /// training first returns every pair to its first button. setUpStatusData must run before
    /// setTrainingInfo, because setTrainingInfo reads the trainingData that setUpStatusData loads.
    /// </summary>
    public void OnClick_TrainingA1Button() {
        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click");

        if (selectingTraining != -1 && selectingTraining != 1) {
            setDefaultTrainingButton();
        }

        selectingTraining = 1;
        setUpStatusData();
        setTrainingInfo();

        TrainingA1Button.SetActive(false);
        TrainingA2Button.SetActive(true);
    }


    /// <summary>
    /// Second button of a pair: while its training is selected, it starts the tap game at
    /// difficulty 3 and stores this training's three status indices in GameData. Otherwise it only
    /// swaps back to the first button.
    /// </summary>
    public void OnClick_TrainingA2Button() {
        if (selectingTraining == 1) {
            selectDifficulty(3);
            visibleChangeTraining();
            SingletonMonoBehaviour<GameData>.Instance.TrainingUpStatus1Index = 2;
            SingletonMonoBehaviour<GameData>.Instance.TrainingUpStatus2Index = 3;
            SingletonMonoBehaviour<GameData>.Instance.TrainingUpStatus3Index = 4;
        } else {
            TrainingA1Button.SetActive(true);
            TrainingA2Button.SetActive(false);
            SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click");
        }
    }


    /// <summary>
    /// Same flow as OnClick_TrainingA1Button, for training 2; C to F below follow the same pattern
    /// for trainings 3 to 6.
    /// </summary>
    public void Onclick_TrainingB1Button() {
        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click");

        if (selectingTraining != -1 && selectingTraining != 2) {
            setDefaultTrainingButton();
        }

        selectingTraining = 2;
        setUpStatusData();
        setTrainingInfo();

        TrainingB1Button.SetActive(false);
        TrainingB2Button.SetActive(true);
    }

    /// <summary>
    /// Same as OnClick_TrainingA2Button, for training 2, with its own status indices; C2 to F2
    /// below do the same for trainings 3 to 6.
    /// </summary>
    public void Onclick_TrainingB2Button() {
        if (selectingTraining == 2) {
            selectDifficulty(3);
            visibleChangeTraining();
            SingletonMonoBehaviour<GameData>.Instance.TrainingUpStatus1Index = 5;
            SingletonMonoBehaviour<GameData>.Instance.TrainingUpStatus2Index = 6;
            SingletonMonoBehaviour<GameData>.Instance.TrainingUpStatus3Index = 3;
        } else {
            TrainingB1Button.SetActive(true);
            TrainingB2Button.SetActive(false);
            SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click");
        }
    }

    public void Onclick_TrainingC1Button() {
        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click");

        if (selectingTraining != -1 && selectingTraining != 3) {
            setDefaultTrainingButton();
        }

        selectingTraining = 3;
        setUpStatusData();
        setTrainingInfo();

        TrainingC1Button.SetActive(false);
        TrainingC2Button.SetActive(true);
    }

    public void Onclick_TrainingC2Button() {
        if (selectingTraining == 3) {
            selectDifficulty(3);
            visibleChangeTraining();
            SingletonMonoBehaviour<GameData>.Instance.TrainingUpStatus1Index = 3;
            SingletonMonoBehaviour<GameData>.Instance.TrainingUpStatus2Index = 4;
            SingletonMonoBehaviour<GameData>.Instance.TrainingUpStatus3Index = 4;
        } else {
            TrainingC1Button.SetActive(true);
            TrainingC2Button.SetActive(false);
            SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click");
        }
    }

    public void Onclick_TrainingD1Button() {
        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click");

        if (selectingTraining != -1 && selectingTraining != 4) {
            setDefaultTrainingButton();
        }

        selectingTraining = 4;
        setUpStatusData();
        setTrainingInfo();

        TrainingD1Button.SetActive(false);
        TrainingD2Button.SetActive(true);
    }

    public void Onclick_TrainingD2Button() {
        if (selectingTraining == 4) {
            selectDifficulty(3);
            visibleChangeTraining();
            SingletonMonoBehaviour<GameData>.Instance.TrainingUpStatus1Index = 2;
            SingletonMonoBehaviour<GameData>.Instance.TrainingUpStatus2Index = 6;
            SingletonMonoBehaviour<GameData>.Instance.TrainingUpStatus3Index = 5;
        } else {
            TrainingD1Button.SetActive(true);
            TrainingD2Button.SetActive(false);
            SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click");
        }
    }

    public void Onclick_TrainingE1Button() {
        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click");

        if (selectingTraining != -1 && selectingTraining != 5) {
            setDefaultTrainingButton();
        }

        selectingTraining = 5;
        setUpStatusData();
        setTrainingInfo();

        TrainingE1Button.SetActive(false);
        TrainingE2Button.SetActive(true);
    }

    public void Onclick_TrainingE2Button() {
        if (selectingTraining == 5) {
            selectDifficulty(3);
            visibleChangeTraining();
            SingletonMonoBehaviour<GameData>.Instance.TrainingUpStatus1Index = 5;
            SingletonMonoBehaviour<GameData>.Instance.TrainingUpStatus2Index = 2;
            SingletonMonoBehaviour<GameData>.Instance.TrainingUpStatus3Index = 4;
        } else {
            TrainingE1Button.SetActive(true);
            TrainingE2Button.SetActive(false);
            SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click");
        }
    }

    public void Onclick_TrainingF1Button() {
        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click");

        if (selectingTraining != -1 && selectingTraining != 6) {
            setDefaultTrainingButton();
        }

        selectingTraining = 6;
        setUpStatusData();
        setTrainingInfo();

        TrainingF1Button.SetActive(false);
        TrainingF2Button.SetActive(true);
    }

    public void Onclick_TrainingF2Button() {
        if (selectingTraining == 6) {
            selectDifficulty(3);
            visibleChangeTraining();
            SingletonMonoBehaviour<GameData>.Instance.TrainingUpStatus1Index = 2;
            SingletonMonoBehaviour<GameData>.Instance.TrainingUpStatus2Index = 3;
            SingletonMonoBehaviour<GameData>.Instance.TrainingUpStatus3Index = 5;
        } else {
            TrainingF1Button.SetActive(true);
            TrainingF2Button.SetActive(false);
            SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click");
        }
    }

    /// <summary>
    /// Loads the TrainingEntity for the selected training at its current level (training n uses
    /// TrainingLevelList[n - 1]) and copies the names, types and base gains of its three trained
    /// statuses into the upStatus fields that updateStatus reads. The TrainingUpStatus Type values
    /// go to GameData and are not read in this class. For a value outside 1 to 6, trainingData
    /// stays a fresh TrainingEntity and the upStatus fields keep their earlier values.
    /// </summary>
    void setUpStatusData() {

        trainingData = new TrainingEntity();
        switch (selectingTraining) {
            // 打撃練習
            case 1:
                trainingData = SingletonMonoBehaviour<DbData>.Instance.getTrainigData(selectingTraining, SingletonMonoBehaviour<GameData>.Instance.TrainingLevelList[0]);
                upStatus1Name = "ミート";
                upStatus1type = MemberParametersEntity.StatusType.Meet;
                upStatus1 = trainingData.Meet;
                SingletonMonoBehaviour<GameData>.Instance.TrainingUpStatus1Type = 0;

                upStatus2Name = "パワー";
                upStatus2type = MemberParametersEntity.StatusType.Power;
                upStatus2 = trainingData.Power;
                SingletonMonoBehaviour<GameData>.Instance.TrainingUpStatus2Type = 0;

                upStatus3Name = "走力";
                upStatus3type = MemberParametersEntity.StatusType.Run;
                upStatus3 = trainingData.Run;
                SingletonMonoBehaviour<GameData>.Instance.TrainingUpStatus3Type = 0;
                break;

            // 守備練習
            case 2:
                trainingData = SingletonMonoBehaviour<DbData>.Instance.getTrainigData(selectingTraining, SingletonMonoBehaviour<GameData>.Instance.TrainingLevelList[1]);
                upStatus1Name = "肩力";
                upStatus1type = MemberParametersEntity.StatusType.Throw;
                upStatus1 = trainingData.Throw;
                SingletonMonoBehaviour<GameData>.Instance.TrainingUpStatus1Type = 0;

                upStatus2Name = "守備力";
                upStatus2type = MemberParametersEntity.StatusType.Defense;
                upStatus2 = trainingData.Defence;
                SingletonMonoBehaviour<GameData>.Instance.TrainingUpStatus2Type = 0;

                upStatus3Name = "コントロール";
                upStatus3type = MemberParametersEntity.StatusType.Control;
                upStatus3 = trainingData.Controll;
                SingletonMonoBehaviour<GameData>.Instance.TrainingUpStatus3Type = 1;
                break;

            // 走りこみ練習
            case 3:
                trainingData = SingletonMonoBehaviour<DbData>.Instance.getTrainigData(selectingTraining, SingletonMonoBehaviour<GameData>.Instance.TrainingLevelList[2]);
                upStatus1Name = "パワー";
                upStatus1type = MemberParametersEntity.StatusType.Power;
                upStatus1 = trainingData.Power;
                SingletonMonoBehaviour<GameData>.Instance.TrainingUpStatus1Type = 0;

                upStatus2Name = "走力";
                upStatus2type = MemberParametersEntity.StatusType.Run;
                upStatus2 = trainingData.Run;
                SingletonMonoBehaviour<GameData>.Instance.TrainingUpStatus2Type = 0;

                upStatus3Name = "スタミナ";
                upStatus3type = MemberParametersEntity.StatusType.Stamina;
                upStatus3 = trainingData.Stamina;
                SingletonMonoBehaviour<GameData>.Instance.TrainingUpStatus3Type = 1;
                break;

            // 座学
            case 4:
                trainingData = SingletonMonoBehaviour<DbData>.Instance.getTrainigData(selectingTraining, SingletonMonoBehaviour<GameData>.Instance.TrainingLevelList[3]);
                upStatus1Name = "ミート";
                upStatus1type = MemberParametersEntity.StatusType.Meet;
                upStatus1 = trainingData.Meet;
                SingletonMonoBehaviour<GameData>.Instance.TrainingUpStatus1Type = 0;

                upStatus2Name = "守備力";
                upStatus2type = MemberParametersEntity.StatusType.Defense;
                upStatus2 = trainingData.Defence;
                SingletonMonoBehaviour<GameData>.Instance.TrainingUpStatus2Type = 0;

                upStatus3Name = "変化球";
                // Only StatusType.Slider is stored for breaking balls; updateStatus spreads that
                // gain over every breaking-ball status.
                upStatus3type = MemberParametersEntity.StatusType.Slider;
                upStatus3 = trainingData.BreakingBall;
                SingletonMonoBehaviour<GameData>.Instance.TrainingUpStatus3Type = 1;
                break;

            // 遠投
            case 5:
                trainingData = SingletonMonoBehaviour<DbData>.Instance.getTrainigData(selectingTraining, SingletonMonoBehaviour<GameData>.Instance.TrainingLevelList[4]);
                upStatus1Name = "肩力";
                upStatus1type = MemberParametersEntity.StatusType.Throw;
                upStatus1 = trainingData.Throw;
                SingletonMonoBehaviour<GameData>.Instance.TrainingUpStatus1Type = 0;

                upStatus2Name = "球速";
                upStatus2type = MemberParametersEntity.StatusType.Speed;
                upStatus2 = trainingData.Speed;
                SingletonMonoBehaviour<GameData>.Instance.TrainingUpStatus2Type = 1;

                upStatus3Name = "スタミナ";
                upStatus3type = MemberParametersEntity.StatusType.Stamina;
                upStatus3 = trainingData.Stamina;
                SingletonMonoBehaviour<GameData>.Instance.TrainingUpStatus3Type = 1;
                break;

            // ピッチング
            case 6:
                trainingData = SingletonMonoBehaviour<DbData>.Instance.getTrainigData(selectingTraining, SingletonMonoBehaviour<GameData>.Instance.TrainingLevelList[5]);
                upStatus1Name = "球速";
                upStatus1type = MemberParametersEntity.StatusType.Speed;
                upStatus1 = trainingData.Speed;
                SingletonMonoBehaviour<GameData>.Instance.TrainingUpStatus1Type = 1;

                upStatus2Name = "コントロール";
                upStatus2type = MemberParametersEntity.StatusType.Control;
                upStatus2 = trainingData.Controll;
                SingletonMonoBehaviour<GameData>.Instance.TrainingUpStatus2Type = 1;

                upStatus3Name = "変化球";
                upStatus3type = MemberParametersEntity.StatusType.Slider;
                upStatus3 = trainingData.BreakingBall;
                SingletonMonoBehaviour<GameData>.Instance.TrainingUpStatus3Type = 1;
                break;
        }
    }

    /// <summary>
    /// Shows the info panel with the selected training's picture and level, then one icon per
    /// status from trainingData's Degree values, which is why setUpStatusData has to run first.
    /// </summary>
    void setTrainingInfo() {
        TrainingInfo.SetActive(true);
        Text TrainingInfoText = this.TrainingInfoText.GetComponent<Text>();
        // The picture's Image is found through this hierarchy path each time the panel is filled.
        Image Image = GameObjectUtil.GetImageComponent("Canvas/TrainingInfo/Image");

        switch (selectingTraining) {
            case 1:
                Image.sprite = TrainingImage1;
                TrainingInfoText.text = "打撃 レベル" + SingletonMonoBehaviour<GameData>.Instance.TrainingLevelList[0].ToString();
                break;
            case 2:
                Image.sprite = TrainingImage2;
                TrainingInfoText.text = "守備 レベル" + SingletonMonoBehaviour<GameData>.Instance.TrainingLevelList[1].ToString();
                break;
            case 3:
                Image.sprite = TrainingImage3;
                TrainingInfoText.text = "走りこみ レベル" + SingletonMonoBehaviour<GameData>.Instance.TrainingLevelList[2].ToString();
                break;
            case 4:
                Image.sprite = TrainingImage4;
                TrainingInfoText.text = "座学 レベル" + SingletonMonoBehaviour<GameData>.Instance.TrainingLevelList[3].ToString();
                break;
            case 5:
                Image.sprite = TrainingImage5;
                TrainingInfoText.text = "遠投 レベル" + SingletonMonoBehaviour<GameData>.Instance.TrainingLevelList[4].ToString();
                break;
            case 6:
                Image.sprite = TrainingImage6;
                TrainingInfoText.text = "ピッチング レベル" + SingletonMonoBehaviour<GameData>.Instance.TrainingLevelList[5].ToString();
                break;
        }
        //トレーニング（左側アイコン）
        for (int i = 0; i < 9; i++) {
            int iconDegree = 0;
            switch (i) {
                case 0:
                    iconDegree = trainingData.MeetDegree;
                    break;
                case 1:
                    iconDegree = trainingData.PowerDegree;
                    break;
                case 2:
                    iconDegree = trainingData.RunDegree;
                    break;
                case 3:
                    iconDegree = trainingData.ThrowDegree;
                    break;
                case 4:
                    iconDegree = trainingData.DefenceDegree;
                    break;
                case 5:
                    iconDegree = trainingData.SpeedDegree;
                    break;
                case 6:
                    iconDegree = trainingData.ControllDegree;
                    break;
                case 7:
                    iconDegree = trainingData.StaminaDegree;
                    break;
                case 8:
                    iconDegree = trainingData.BreakingBallDegree;
                    break;

            }
            Sprite localSprite = new Sprite();
            // Degrees 1 to 3 map to icons 3 down to 1; degree 0 hides that status's icon.
            switch (iconDegree) {
                case 0:
                    // 発生なし
                    break;
                case 1:
                    localSprite = Resources.Load<Sprite>("Sprites/S5/S5_icon_3");
                    break;
                case 2:
                    localSprite = Resources.Load<Sprite>("Sprites/S5/S5_icon_2");
                    break;
                case 3:
                    localSprite = Resources.Load<Sprite>("Sprites/S5/S5_icon_1");
                    break;
            }
            switch (i) {
                case 0:
                    if (iconDegree == 0) {
                        Up1Image.enabled = false;
                    }
                    else {
                        Up1Image.enabled = true;
                        Up1Image.sprite = localSprite;
                    }
                    break;
                case 1:
                    if (iconDegree == 0) {
                        Up2Image.enabled = false;
                    }
                    else {
                        Up2Image.enabled = true;
                        Up2Image.sprite = localSprite;
                    }
                    break;
                case 2:
                    if (iconDegree == 0) {
                        Up3Image.enabled = false;
                    }
                    else {
                        Up3Image.enabled = true;
                        Up3Image.sprite = localSprite;
                    }
                    break;
                case 3:
                    if (iconDegree == 0) {
                        Up4Image.enabled = false;
                    }
                    else {
                        Up4Image.enabled = true;
                        Up4Image.sprite = localSprite;
                    }
                    break;
                case 4:
                    if (iconDegree == 0) {
                        Up5Image.enabled = false;
                    }
                    else {
                        Up5Image.enabled = true;
                        Up5Image.sprite = localSprite;
                    }
                    break;
                case 5:
                    if (iconDegree == 0) {
                        Up6Image.enabled = false;
                    }
                    else {
                        Up6Image.enabled = true;
                        Up6Image.sprite = localSprite;
                    }
                    break;
                case 6:
                    if (iconDegree == 0) {
                        Up7Image.enabled = false;
                    }
                    else {
                        Up7Image.enabled = true;
                        Up7Image.sprite = localSprite;
                    }
                    break;
                case 7:
                    if (iconDegree == 0) {
                        Up8Image.enabled = false;
                    }
                    else {
                        Up8Image.enabled = true;
                        Up8Image.sprite = localSprite;
                    }
                    break;
                case 8:
                    if (iconDegree == 0) {
                        Up9Image.enabled = false;
                    }
                    else {
                        Up9Image.enabled = true;
                        Up9Image.sprite = localSprite;
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// Switches from the selection menu to the tap game and hides the back button, so once a
    /// training starts, the only way on is the tap and then the result text.
    /// </summary>
    void visibleChangeTraining() {
        TrainingButtonGroup1.SetActive(false);
        TrainingButtonGroup2.SetActive(false);
        TrainingInfo.SetActive(false);
        Training.SetActive(true);
        BottomBackButton.SetActive(false);
        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click");
    }

    /// <summary>
    /// Returns every pair to its first button and hides all second buttons; called when the
    /// selection moves to another training.
    /// </summary>
    void setDefaultTrainingButton() {
        TrainingA1Button.SetActive(true);
        TrainingA2Button.SetActive(false);
        TrainingB1Button.SetActive(true);
        TrainingB2Button.SetActive(false);
        TrainingC1Button.SetActive(true);
        TrainingC2Button.SetActive(false);
        TrainingD1Button.SetActive(true);
        TrainingD2Button.SetActive(false);
        TrainingE1Button.SetActive(true);
        TrainingE2Button.SetActive(false);
        TrainingF1Button.SetActive(true);
        TrainingF2Button.SetActive(false);
    }

    #endregion

    #region 画面遷移

    /// <summary>
    /// 戻るボタンタッチ時の処理
    /// </summary>
    public void OnClick_BackButton() {
        // isButtonPressed is shared with OnClick_TapButton, and nothing in this class clears it,
        // so after either button fires, both ignore further presses.
        if(isButtonPressed){
            return;
        }
        isButtonPressed = true;

        SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_cancel");
        SceneUtil.SceneChange("S4_Main");
    }

    /// <summary>
    /// タップボタンタッチ時の処理
    /// </summary>
    public void OnClick_TapButton() {
        if(isButtonPressed){
            return;
        }
        isButtonPressed = true;

        // The tap only raises flags; the next Update then saves and judges.
        if (!finishFlg) {
            finishFlg = true;
            saveFlg = true;
        }
    }

    public void OnPointerDown() {
        // Darkens the tap button to 80% while it is pressed and restores white on release, as
        // visual feedback only.
        TapButton.GetComponent<Image>().color = new Color(0.8f, 0.8f, 0.8f);
    }

    public void OnPointerUp() {
        TapButton.GetComponent<Image>().color = new Color(1f, 1f, 1f);
    }
    #endregion
}
