/*
 * Runs one puzzle stage. StartAction receives each tap as an action number, sometimes with a held
 * item slot and an item index. It branches on those values and on a set of boolean flags to swap
 * sprites, hand out or take back items, and play DOTween sequences. Those sequences end in
 * FailedGameManager.DoFailed(1), in SuccessGameManager.DoSuccess(2), or in returning to idle. The
 * flags chain the steps: isCatOut before Action1_SentakukagoObj can be taken, isSnakeInKago before
 * the hose is used on Action3_JaguchiObj, and isGroundWet before pulling a Kusa with item 5
 * succeeds. That success hands control to KusaAllUnplug, which walks one of the p4–p8 arrays
 * through nested tween callbacks, pulling the remaining Kusa and sliding the stage between its two
 * positions. Long sequences switch UtilTouch.isEnabled off and turn it back on only in their last
 * callback, so input stays blocked until they end.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using ASI;

/// <summary>
/// Stage subclass of StageManager. Its per-stage behaviour lives in the overrides of
/// SetStageIndividual, StartAction and SetActionInView, and the scene wires in the serialized
/// objects and clips.
/// </summary>
public class Kusamushiri : StageManager
{

    [SerializeField]
    GameObject GirlObj;
    [SerializeField]
    GameObject CatObj;
    Animator CatAnimator;
    AnimatorStateInfo CatAnimatorStateInfo;
    Animator GirlAnimator;
    AnimatorStateInfo GirlAnimatorStateInfo;
    [SerializeField]
    GameObject MotherObj;
    [SerializeField]
    GameObject WetGroundObj;
    /// <summary>
    /// Its Animator (CatKagoAnimator) steps through the CAT_KAGO states while the cat is lured out.
    /// After isCatOut is set, a tap on it deactivates the object and gives item 1.
    /// </summary>
    [SerializeField]
    GameObject Action1_SentakukagoObj;
    Animator CatKagoAnimator;
    /// <summary>
    /// Slid by action 10 between fusumaLeftDefPosX and fusumaLeftMovedPosX on its local x axis.
    /// </summary>
    [SerializeField]
    GameObject Action10_NokisakiFusumaLeftObj;
    [SerializeField]
    GameObject Action12_ScopObj;
    [SerializeField]
    GameObject Action3_JaguchiObj;
    [SerializeField]
    GameObject Action4_KusaObj;
    [SerializeField]
    GameObject Action5_KusaObj;
    [SerializeField]
    GameObject Action6_KusaObj;
    [SerializeField]
    GameObject Action7_KusaObj;
    [SerializeField]
    GameObject Action8_KusaObj;
    /// <summary>
    /// Its SpriteRenderer is cached as SpRendSnake and swapped between SpSentakuKagoUra (covered),
    /// SpSnakeHose (uncovered) and SpSnakeSha (the failure shake).
    /// </summary>
    [SerializeField]
    GameObject Action9_SnakeObj;
    [SerializeField]
    GameObject Action13_MonohoshizaoObj;
    [SerializeField]
    GameObject Action14_NekojarashiObj;
    /// <summary>
    /// Its BoxCollider2D is toggled opposite to the one on Action13_MonohoshizaoObj whenever the
    /// towel is taken off or hung back on.
    /// </summary>
    [SerializeField]
    GameObject Action2_BlueTowelObj;
    [SerializeField]
    GameObject NokisakiFusumaRightObj;
    [SerializeField]
    GameObject MonohoshizaoObj;
    /// <summary>
    /// Activated only in the tap-on-towel failure sequence of action 2.
    /// </summary>
    [SerializeField]
    GameObject DropTowelObj;
    [SerializeField]
    GameObject RedTowelObj;
    /// <summary>
    /// Shown when the red towel is taken, but only if isHoseGet is still false. Hidden again when
    /// the hose is picked up or when item 3 is returned.
    /// </summary>
    [SerializeField]
    GameObject HoseObj;
    [SerializeField]
    GameObject NekojarashiBarabaraObj;
    /// <summary>
    /// Active only while the hose sequence runs, and deactivated when its stage slide completes.
    /// </summary>
    [SerializeField]
    GameObject WaterObj;

    /// <summary>
    /// BlueTowelColl and MonohoshizaoColl are always switched as a pair in opposite states.
    /// ScopColl is disabled while the Scop falls and re-enabled with a zero offset once it lands.
    /// </summary>
    BoxCollider2D BlueTowelColl;
    BoxCollider2D MonohoshizaoColl;
    BoxCollider2D ScopColl;

    /// <summary>
    /// Filled by Resources.Load in SetStageIndividual, from the stage's own folder (stageName) or
    /// the shared _General folder.
    /// </summary>
    Sprite SpSnakeHose;
    Sprite SpSnakeSha;
    Sprite SpMonohoshi;
    Sprite SpMonohoshiTowel;
    Sprite SpMonohoshiNashi;
    Sprite SpMonohoshiTowelNure;
    Sprite SpSentakuKagoUra;
    Sprite SpRedTowel;
    Sprite SpRedBlueTowel;

    /// <summary>
    /// Cached renderers whose sprite is swapped to show state changes, instead of swapping
    /// GameObjects.
    /// </summary>
    SpriteRenderer SpRendMonohoshizao;
    SpriteRenderer SpRendRedTowel;
    SpriteRenderer SpRendSnake;

    /// <summary>
    /// Local x the left panel slides to. fusumaLeftDefPosX holds its scene position, and
    /// isFusumaLeftMoved decides which of the two the next tap targets.
    /// </summary>
    private float fusumaLeftMovedPosX = 4.876f;
    private float fusumaLeftDefPosX;
    private bool isFusumaLeftMoved = false;

    /// <summary>
    /// Puzzle progress flags, changed only inside StartAction. isMonohoshiZaoGet tells whether item
    /// 6 is held. isRedTowelGet tells whether RedTowelObj has been swapped for item 3. isHoseGet
    /// tells whether item 4 was picked up.
    /// </summary>
    private bool isMonohoshiZaoGet = false;
    private bool isRedTowelGet = false;
    private bool isHoseGet = false;
    /// <summary>
    /// isSnakeInKago gates the hose: if it is false, using item 4 on action 3 runs GetUpSnake and
    /// fails the stage. isCatOut gates taking Action1_SentakukagoObj. isScopFall gates taking item
    /// 5.
    /// </summary>
    private bool isSnakeInKago = false;
    private bool isCatOut = false;
    private bool isScopFall = false;
    /// <summary>
    /// Starts true because the towel hangs at the start. While it is true, a hose use ends with the
    /// towel sprite set wet and a failure. isBlueTowelOnRed tracks item 2 laid on the red towel.
    /// </summary>
    private bool isBlueTowelOnMonohoshi = true;
    private bool isBlueTowelOnRed = false;
    /// <summary>
    /// Set only at the end of a successful hose sequence. It is the single condition that lets an
    /// item-5 pull on a Kusa succeed and start KusaAllUnplug.
    /// </summary>
    private bool isGroundWet = false;

    /// <summary>
    /// Values written to the Girl Animator's integer parameter "type". Each group (pull, snake,
    /// failure, Scop, and so on) uses its own range. A value here must match the condition on that
    /// parameter in the controller to play the matching clip.
    /// </summary>
    private const int GIRL_IDLE = 0;
    private const int GIRL_NUKENAI = 1;
    private const int GIRL_NUKENAI_HAA = 2;
    private const int GIRL_NUKENAI_TOLEFT = 3;
    private const int GIRL_NUKENAI_TOLEFT_HAA = 4;
    private const int GIRL_NUKETA = 5;
    private const int GIRL_NUKETA_TOLEFT = 6;
    private const int GIRL_SIT_SNAKE = 10;
    private const int GIRL_GYAA = 11;
    private const int GIRL_GAAN = 20;
    private const int GIRL_MONOHOSHIZAO = 30;
    private const int GIRL_SCOP = 40;
    private const int GIRL_SCOP_TOLEFT = 41;
    private const int GIRL_NEKOJARASHI = 50;
    private const int GIRL_HOSE_TOLEFT = 60;
    private const int GIRL_BANZAI = 70;

    /// <summary>
    /// Written to CatKagoAnimator's "type" parameter. During the lure sequence the values go 1, 2,
    /// then 3, one second apart.
    /// </summary>
    private const int CAT_KAGO_IDLE = 0;
    private const int CAT_KAGO_KIZUKI = 1;
    private const int CAT_KAGO_JARE = 2;
    private const int CAT_KAGO_NOTHING = 3;

    /// <summary>
    /// Written to CatAnimator's "type" once the cat has walked to its resting position.
    /// </summary>
    private const int Cat_ZZZ = 1;

    [SerializeField]
    AudioClip GuuSound;
    [SerializeField]
    AudioClip DosaSound;
    [SerializeField]
    AudioClip ShaaSound;
    [SerializeField]
    AudioClip KonSound;
    [SerializeField]
    AudioClip ZakuzakuSound;
    [SerializeField]
    AudioClip SuponSound;
    [SerializeField]
    AudioClip FusumaSlideSound;
    [SerializeField]
    AudioClip MizumakiSound;
    [SerializeField]
    AudioClip PutMonohoshiSound;
    [SerializeField]
    AudioClip PutHebiSound;
    [SerializeField]
    AudioClip BechaSound;
    [SerializeField]
    AudioClip NyaaSound;

    /// <summary>
    /// Index of the current step in currentArray, advanced by KusaAllUnplug. It starts at 0 only
    /// through the field default and is never reset, so the automatic pull sequence can run once
    /// per stage load.
    /// </summary>
    private int unplugCount;
    /// <summary>
    /// Set to one of p4–p8 when a Kusa pull succeeds on wet ground, and read step by step by
    /// KusaAllUnplug.
    /// </summary>
    private int[] currentArray;
    /// <summary>
    /// Step lists for KusaAllUnplug, one per Kusa that was pulled by hand; each omits its own
    /// number. Values 4–8 pull that Kusa, 100 slides the stage to x -7.2 and 101 slides it to x 0.
    /// For example, after pulling 4, p4 pulls 5, slides to -7.2, then pulls 6, 7 and 8. All five
    /// arrays have five entries, so success comes when unplugCount reaches 5.
    /// </summary>
    int[] p4 = { 5, 100, 6, 7, 8 };
    int[] p5 = { 4, 100, 6, 7, 8 };
    int[] p6 = { 7, 8, 101, 4, 5 };
    int[] p7 = { 6, 8, 101, 4, 5 };
    int[] p8 = { 6, 7, 101, 4, 5 };

    protected override void Awake()
    {
        base.Awake();
    }

    // Update is called once per frame
    void Update()
    {
        // Only an early return when updates are stopped or time is slowed. Everything this stage
        // animates runs through DOTween callbacks, not per-frame code.
        if (isUpdateStop || Time.timeScale < 1f) return;
    }

    /// <summary>
    /// Sets the stage geometry and hint placement, runs the base setup, then caches the components
    /// and sprites that StartAction relies on. It must run before any action, because the cached
    /// fields are null until then.
    /// </summary>
    protected override void SetStageIndividual()
    {
        // The starting x of -7.2 is half of the 14.4 width. KusaAllUnplug and the hose sequence
        // move the stage between this position and x 0.
        stageWidth = 14.4f;
        transform.position = new Vector2(-7.2f, 0f);

        StageSlideButtonType = 1;
        HintManager.SetHintContentButtonPos(3);

        // The stage-specific values above are assigned before the base call, so the base setup
        // sees them already set.
        base.SetStageIndividual();

        // GetComponent lookups happen once here, and StartAction reuses the cached references
        // instead of searching on every tap.
        CatAnimator = CatObj.GetComponent<Animator>();
        GirlAnimator = GirlObj.GetComponent<Animator>();
        CatKagoAnimator = Action1_SentakukagoObj.GetComponent<Animator>();
        BlueTowelColl = Action2_BlueTowelObj.GetComponent<BoxCollider2D>();
        MonohoshizaoColl = Action13_MonohoshizaoObj.GetComponent<BoxCollider2D>();
        ScopColl = Action12_ScopObj.GetComponent<BoxCollider2D>();

        SpRendMonohoshizao = MonohoshizaoObj.GetComponent<SpriteRenderer>();
        SpRendRedTowel = RedTowelObj.GetComponent<SpriteRenderer>();
        SpRendSnake = Action9_SnakeObj.GetComponent<SpriteRenderer>();

        // Read before any tween moves the panel, so it captures the scene-placed x that action 10
        // slides back to.
        fusumaLeftDefPosX = Action10_NokisakiFusumaLeftObj.transform.localPosition.x;

        // Resources.Load returns null for a path that does not exist, and a null sprite then shows
        // nothing when assigned.
        SpSnakeHose = Resources.Load<Sprite>("Stage/" + stageName + "/SnakeHose");
        SpSnakeSha = Resources.Load<Sprite>("Stage/" + stageName + "/SnakeSha");
        SpMonohoshi = Resources.Load<Sprite>("Stage/_General/Monohoshi");
        SpMonohoshiTowel = Resources.Load<Sprite>("Stage/_General/Monohoshi_Towel");
        SpMonohoshiNashi = Resources.Load<Sprite>("Stage/_General/Monohoshi_nakaNashi");
        SpMonohoshiTowelNure = Resources.Load<Sprite>("Stage/_General/Monohoshi_Towel_Nure");
        SpSentakuKagoUra = Resources.Load<Sprite>("Stage/" + stageName + "/SentakuKago_Ura");
        SpRedTowel = Resources.Load<Sprite>("Stage/" + stageName + "/RedTowel");
        SpRedBlueTowel = Resources.Load<Sprite>("Stage/" + stageName + "/RedBlueTowel");

    }

    protected override void SetStageIndividualMissionAfter()
    {

    }

    /// <summary>
    /// Failure sequence for touching the uncovered Snake. The girl is placed and moved over 1
    /// second. The Snake shakes, its sprite switches to SpSnakeSha, the girl retreats in 0.3
    /// seconds, and one second later DoFailed(1) runs. Both callers turn UtilTouch off first, and
    /// nothing here turns it back on.
    /// </summary>
    void GetUpSnake()
    {
        GirlObj.transform.localPosition = new Vector3(8.33f, -3.85f, 0f);
        GirlAnimator.SetInteger("type", GIRL_SIT_SNAKE);
        GirlObj.transform.DOLocalMove(new Vector3(8.84f, -3.42f, 0f), 1f).OnComplete(() => {
            // Six yoyo loops of 0.1 seconds move the Snake to local x 10 and back three times, 0.6
            // seconds in all, and leave it at its start x.
            Action9_SnakeObj.transform.DOLocalMoveX(10f, 0.1f).SetLoops(6, LoopType.Yoyo).OnComplete(() => {
                Action9_SnakeObj.GetComponent<SpriteRenderer>().sprite = SpSnakeSha;
                GirlAnimator.SetInteger("type", GIRL_GYAA);
                GirlObj.transform.DOLocalMove(new Vector3(6.61f, -3.81f, 0f), 0.3f).OnComplete(() => {
                    DOTween.Sequence().AppendInterval(1f).AppendCallback(() => {
                        FailedGameManager.DoFailed(1);
                    });
                });
                // Runs when the shake completes, so the sound starts together with the sprite
                // change and the retreat.
                PlaySound.Play(ShaaSound);
            });
        });
    }
    /// <summary>
    /// True only when all five Kusa objects are inactive, whether they were pulled by hand or by
    /// KusaAllUnplug.
    /// </summary>
    bool SuccessCheck()
    {
        if (!Action4_KusaObj.activeSelf && !Action5_KusaObj.activeSelf && !Action6_KusaObj.activeSelf && !Action7_KusaObj.activeSelf && !Action8_KusaObj.activeSelf)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Runs step countNum of currentArray, then schedules the next step from its own tween
    /// callbacks, so the whole list plays as one chain with touch left disabled by the caller. A
    /// Kusa step places the girl, waits 1 second, hides the Kusa, waits 0.6 seconds, waits another
    /// 0.6 seconds, then advances unplugCount. That is 2.2 seconds per Kusa. The last step triggers
    /// GIRL_BANZAI and, 1 second later, DoSuccess(2).
    /// </summary>
    void KusaAllUnplug(int countNum)
    {
        int ActionNum = currentArray[countNum];
        // Same offsets StartAction uses for the hand pulls. Kusa 5 and 8 put the girl 0.72 to the
        // left, and the others put her 0.72 to the right. The side matches the facing of the
        // animation chosen below: plain states for 5 and 8, TOLEFT states for 4, 6 and 7.
        float offx=0.72f;
        float offy=-0.63f;
        if(ActionNum == 5 || ActionNum == 8){
            offx=-0.72f;
            offy=-0.63f;
        }
        // Each Kusa branch moves the girl to that Kusa's local position plus the offset. For Kusa
        // 4 at local (x, y) she lands at (x + 0.72, y − 0.63).
        if(ActionNum == 4)
        {
            GirlObj.transform.localPosition = new Vector3(Action4_KusaObj.transform.localPosition.x + offx, Action4_KusaObj.transform.localPosition.y + offy, Action4_KusaObj.transform.localPosition.z);
            GirlAnimator.SetInteger("type", GIRL_SCOP_TOLEFT);
            PlaySound.Play(ZakuzakuSound);
        }
        else if (ActionNum == 5)
        {
            GirlObj.transform.localPosition = new Vector3(Action5_KusaObj.transform.localPosition.x + offx, Action5_KusaObj.transform.localPosition.y + offy, Action5_KusaObj.transform.localPosition.z);
            GirlAnimator.SetInteger("type", GIRL_SCOP);
            PlaySound.Play(ZakuzakuSound);
        }
        else if (ActionNum == 6)
        {
            GirlObj.transform.localPosition = new Vector3(Action6_KusaObj.transform.localPosition.x + offx, Action6_KusaObj.transform.localPosition.y + offy, Action6_KusaObj.transform.localPosition.z);
            GirlAnimator.SetInteger("type", GIRL_SCOP_TOLEFT);
            PlaySound.Play(ZakuzakuSound);
        }
        else if (ActionNum == 7)
        {
            GirlObj.transform.localPosition = new Vector3(Action7_KusaObj.transform.localPosition.x + offx, Action7_KusaObj.transform.localPosition.y + offy, Action7_KusaObj.transform.localPosition.z);
            GirlAnimator.SetInteger("type", GIRL_SCOP_TOLEFT);
            PlaySound.Play(ZakuzakuSound);
        }
        else if (ActionNum == 8)
        {
            GirlObj.transform.localPosition = new Vector3(Action8_KusaObj.transform.localPosition.x + offx, Action8_KusaObj.transform.localPosition.y + offy, Action8_KusaObj.transform.localPosition.z);
            GirlAnimator.SetInteger("type", GIRL_SCOP);
            PlaySound.Play(ZakuzakuSound);
        }

        // The codes 100 and 101 pull nothing. They tween this stage's world position for 1 second,
        // then continue with the next step, so the camera view moves before the Kusa on the other
        // side are pulled.
        if (ActionNum == 100)
        {
            gameObject.transform.DOMove(new Vector2(-7.2f, 0f), 1f).OnComplete(() => {
                unplugCount++;
                KusaAllUnplug(unplugCount);
            });
        }
        else if (ActionNum == 101)
        {
            gameObject.transform.DOMove(new Vector2(0f, 0f), 1f).OnComplete(() => {
                unplugCount++;
                KusaAllUnplug(unplugCount);
            });
        }
        else
        {
            // Any value other than 100 or 101 lands here. Only 4–8 have branches, so any other
            // number would just wait and advance without changing a Kusa.
            DOTween.Sequence().AppendInterval(1f).AppendCallback(() => {
                if (ActionNum == 4)
                {
                    Action4_KusaObj.SetActive(false);
                    GirlAnimator.SetInteger("type", GIRL_NUKENAI_TOLEFT);
                }
                else if (ActionNum == 5)
                {
                    Action5_KusaObj.SetActive(false);
                    GirlAnimator.SetInteger("type", GIRL_NUKENAI);
                }
                else if (ActionNum == 6)
                {
                    Action6_KusaObj.SetActive(false);
                    GirlAnimator.SetInteger("type", GIRL_NUKENAI_TOLEFT);
                }
                else if (ActionNum == 7)
                {
                    Action7_KusaObj.SetActive(false);
                    GirlAnimator.SetInteger("type", GIRL_NUKENAI_TOLEFT);
                }
                else if (ActionNum == 8)
                {
                    Action8_KusaObj.SetActive(false);
                    GirlAnimator.SetInteger("type", GIRL_NUKENAI);
                }
                DOTween.Sequence().AppendInterval(0.6f).AppendCallback(() => {
                    if (ActionNum == 4)
                    {
                        GirlAnimator.SetInteger("type", GIRL_NUKETA_TOLEFT);
                    }
                    else if (ActionNum == 5)
                    {
                        GirlAnimator.SetInteger("type", GIRL_NUKETA);
                    }
                    else if (ActionNum == 6)
                    {
                        GirlAnimator.SetInteger("type", GIRL_NUKETA_TOLEFT);
                    }
                    else if (ActionNum == 7)
                    {
                        GirlAnimator.SetInteger("type", GIRL_NUKETA_TOLEFT);
                    }
                    else if (ActionNum == 8)
                    {
                        GirlAnimator.SetInteger("type", GIRL_NUKETA);
                    }
                    DOTween.Sequence().AppendInterval(0.6f).AppendCallback(() => {
                        unplugCount++;
                        // Because the counter is compared after the increment, the success branch
                        // runs after the final entry completes; with five entries that is when
                        // unplugCount reaches 5.
                        if (unplugCount >= currentArray.Length)
                        {
                            GirlAnimator.SetInteger("type", GIRL_BANZAI);
                            DOTween.Sequence().AppendInterval(1f).AppendCallback(() =>
                            {
                                SuccessGameManager.DoSuccess(2);
                            });
                        }
                        else
                        {
                            KusaAllUnplug(unplugCount);
                        }
                    });
                    PlaySound.Play(SuponSound);
                });
                // Played at the start of the 1-second wait, together with the hide; SuponSound
                // plays on the following 0.6-second step.
                PlaySound.Play(GuuSound);
            });
        }
    }

    /// <summary>
    /// Single entry for every stage interaction. param[0] is the action number. When a held item is
    /// used, param[1] is its slot number, appended to "HaveItem" to find its object under ItemsObj,
    /// and param[2] is the item index being used. Branches without an item are tap interactions.
    /// Branches with one match exact (action, item) pairs, and a pair with no branch does nothing.
    /// </summary>
    public override void StartAction(params int[] param)
    {
        int ActionNum = param[0];
        int? HaveItemNum = null;
        int? AttachedIndex = null;
        // Both param[1] and param[2] are read once there is more than one value, so item uses must
        // pass three values; a lone action number leaves AttachedIndex null.
        if (1 < param.Length)
        {
            HaveItemNum = param[1];
            AttachedIndex = param[2];
        }
        if (AttachedIndex == null)
        {
            if (ActionNum == 1)
            {
                // Before the cat has been lured out with item 7, a tap on this object does
                // nothing.
                if (isCatOut)
                {
                    Action1_SentakukagoObj.SetActive(false);
                    int ItemNum = 1;
                    // ItemHistoryList keeps the acquisition dialog and sound to the first time an
                    // item number is gained. The item itself is added every time.
                    if (ItemHistoryList.Contains(ItemNum)==false)
                    {
                        ItemDialogManager.OpenDialog(ItemNum);
                        ItemHistoryList.Add(ItemNum);
                        PlaySound.Play(GetItemSound);
                    }
                    ItemsManager.SetItem(new int[] { ItemNum });
                }
            }
            else if (ActionNum == 10)
            {
                // Touch is locked for the 0.5-second slide and restored in either tween's
                // OnComplete. The flag flips before the tween starts, so the next tap goes the
                // other way.
                UtilTouch.isEnabled = false;
                if (isFusumaLeftMoved)
                {
                    isFusumaLeftMoved = false;
                    Action10_NokisakiFusumaLeftObj.transform.DOLocalMoveX(fusumaLeftDefPosX, 0.5f).OnComplete(() => {
                        UtilTouch.isEnabled = true;
                    });
                }
                else
                {
                    isFusumaLeftMoved = true;
                    Action10_NokisakiFusumaLeftObj.transform.DOLocalMoveX(fusumaLeftMovedPosX, 0.5f).OnComplete(() => {
                        UtilTouch.isEnabled = true;
                    });
                }
                PlaySound.Play(FusumaSlideSound);
            }
            else if (ActionNum == 2)
            {
                // Tapping the hanging blue towel is a failure path. The towel drops, the mother
                // walks in, and DoFailed(1) runs after about 4.8 seconds of tweens. Touch is never
                // restored.
                UtilTouch.isEnabled = false;
                SpRendMonohoshizao.sprite = SpMonohoshi;
                DropTowelObj.SetActive(true);
                GirlObj.transform.localPosition = new Vector3(4.66f, -3.73f, 0f);
                GirlAnimator.SetInteger("type", GIRL_GAAN);
                GirlObj.GetComponent<Renderer>().sortingOrder = 115;
                MotherObj.SetActive(true);
                DOTween.Sequence().AppendInterval(1f).AppendCallback(() => {
                    GirlObj.transform.DOLocalMoveX(2.16f, 1.8f).OnComplete(() => {
                        MotherObj.transform.DOLocalMoveX(2.91f, 1f).OnComplete(() => {
                            DOTween.Sequence().AppendInterval(1f).AppendCallback(() => {
                                FailedGameManager.DoFailed(1);
                            });
                        });
                    });
                });
                PlaySound.Play(BechaSound);
            }
            else if (ActionNum == 9)
            {
                // If item 1 covers the Snake, a tap takes item 1 back and shows the uncovered
                // sprite. Otherwise the tap triggers the failure in GetUpSnake.
                if (isSnakeInKago)
                {
                    isSnakeInKago = false;
                    int ItemNum = 1;
                    ItemsManager.SetItem(new int[] { ItemNum });
                    SpRendSnake.sprite = SpSnakeHose;
                }
                else
                {
                    UtilTouch.isEnabled = false;
                    GetUpSnake();
                }
            }
            else if (ActionNum == 11)
            {
                // The hose object is only reachable after the red towel is removed. The item-4
                // dialog here has no ItemHistoryList check, so it opens every time this branch
                // runs.
                if (isRedTowelGet)
                {
                    isHoseGet = true;
                    HoseObj.SetActive(false);
                    int ItemNum = 4;
                    ItemDialogManager.OpenDialog(ItemNum);
                    ItemsManager.SetItem(new int[] { ItemNum });
                    PlaySound.Play(GetItemSound);
                }
            }
            else if (ActionNum == 12)
            {
                // Item 5 can only be taken after it has fallen, which needs item 6 used on action
                // 12.
                if (isScopFall)
                {
                    int ItemNum = 5;
                    Action12_ScopObj.SetActive(false);
                    ItemDialogManager.OpenDialog(ItemNum);
                    ItemsManager.SetItem(new int[] { ItemNum });
                    PlaySound.Play(GetItemSound);
                }
            }
            else if (ActionNum == 13)
            {
                // Taking item 6 empties the Monohoshizao sprite. Putting it back later plays
                // PutMonohoshiSound instead of the item dialog.
                if (isMonohoshiZaoGet == false)
                {
                    isMonohoshiZaoGet = true;
                    SpRendMonohoshizao.sprite = SpMonohoshiNashi;
                    int ItemNum = 6;
                    if (ItemHistoryList.Contains(ItemNum)==false)
                    {
                        ItemDialogManager.OpenDialog(ItemNum);
                        ItemHistoryList.Add(ItemNum);
                        PlaySound.Play(GetItemSound);
                    }
                    else{
                        PlaySound.Play(PutMonohoshiSound);
                    }
                    ItemsManager.SetItem(new int[] { ItemNum });
                }
            }
            else if (ActionNum == 14)
            {
                int ItemNum = 7;
                ItemDialogManager.OpenDialog(ItemNum);
                ItemsManager.SetItem(new int[] { ItemNum });
                Action14_NekojarashiObj.SetActive(false);
                PlaySound.Play(GetItemSound);
            }
            else if (ActionNum == 4 || ActionNum == 6 || ActionNum == 7)
            {
                UtilTouch.isEnabled = false;
                float offx=0.72f;
                float offy=-0.63f;
                if(ActionNum == 4){
                    Action4_KusaObj.SetActive(false);
                    GirlObj.transform.localPosition = new Vector3(Action4_KusaObj.transform.localPosition.x + offx, Action4_KusaObj.transform.localPosition.y + offy, Action4_KusaObj.transform.localPosition.z);
                }else if(ActionNum == 6){
                    Action6_KusaObj.SetActive(false);
                    GirlObj.transform.localPosition = new Vector3(Action6_KusaObj.transform.localPosition.x + offx, Action6_KusaObj.transform.localPosition.y + offy, Action6_KusaObj.transform.localPosition.z);
                }else if(ActionNum == 7){
                    Action7_KusaObj.SetActive(false);
                    GirlObj.transform.localPosition = new Vector3(Action7_KusaObj.transform.localPosition.x + offx, Action7_KusaObj.transform.localPosition.y + offy, Action7_KusaObj.transform.localPosition.z);
                }
                GirlAnimator.SetInteger("type", GIRL_NUKENAI_TOLEFT);
                DOTween.Sequence().AppendInterval(1f).AppendCallback(() => {
                    GirlAnimator.SetInteger("type", GIRL_NUKENAI_TOLEFT_HAA);
                    // All three of the group are reactivated, not only the tapped one, so the
                    // scene returns to its earlier state whichever of them was tapped.
                    Action4_KusaObj.SetActive(true);
                    Action6_KusaObj.SetActive(true);
                    Action7_KusaObj.SetActive(true);
                    DOTween.Sequence().AppendInterval(1f).AppendCallback(() => {
                        GirlAnimator.SetInteger("type", GIRL_IDLE);
                        UtilTouch.isEnabled = true;
                    });
                });
                PlaySound.Play(GuuSound);
            }
            else if (ActionNum == 5 || ActionNum == 8)
            {
                UtilTouch.isEnabled = false;
                float offx=-0.72f;
                float offy=-0.63f;
                if(ActionNum == 5){
                    Action5_KusaObj.SetActive(false);
                    GirlObj.transform.localPosition = new Vector3(Action5_KusaObj.transform.localPosition.x + offx, Action5_KusaObj.transform.localPosition.y + offy, Action5_KusaObj.transform.localPosition.z);
                }else if(ActionNum == 8){
                    Action8_KusaObj.SetActive(false);
                    GirlObj.transform.localPosition = new Vector3(Action8_KusaObj.transform.localPosition.x + offx, Action8_KusaObj.transform.localPosition.y + offy, Action8_KusaObj.transform.localPosition.z);
                }
                GirlAnimator.SetInteger("type", GIRL_NUKENAI);
                DOTween.Sequence().AppendInterval(1f).AppendCallback(() => {
                    GirlAnimator.SetInteger("type", GIRL_NUKENAI_HAA);
                    Action5_KusaObj.SetActive(true);
                    Action8_KusaObj.SetActive(true);
                    DOTween.Sequence().AppendInterval(1f).AppendCallback(() => {
                        GirlAnimator.SetInteger("type", GIRL_IDLE);
                        UtilTouch.isEnabled = true;
                    });
                });
                PlaySound.Play(GuuSound);
            }
        }
        else
        {
            // Using item 7 on action 1 lures the cat out. The item is consumed, and the girl's
            // position is saved in gpos. The girl is hidden while CatKagoAnimator runs 1, 2, 3 one
            // second apart and the cat walks for 2 seconds. Then the cat is placed and set to
            // Cat_ZZZ, the girl is restored at gpos, and touch is re-enabled.
            if (ActionNum == 1 && AttachedIndex == 7)
            {
                UtilTouch.isEnabled = false;
                isCatOut = true;
                GameObject HaveItem = ItemsObj.transform.Find("HaveItem" + HaveItemNum).gameObject;
                // SlideLeftItem runs before Destroy, so it still has the object and its position
                // when the item is removed from the bar. This order is kept in every branch that
                // consumes an item without replacing it.
                SlideLeftItem(HaveItem);
                Destroy(HaveItem);
                Vector3 gpos = GirlObj.transform.localPosition;
                GirlObj.transform.localPosition = new Vector3(4.881f, 0.97f, 0f);
                GirlAnimator.SetInteger("type", GIRL_NEKOJARASHI);
                NekojarashiBarabaraObj.SetActive(true);
                DOTween.Sequence().AppendInterval(1f).AppendCallback(() => {
                    CatKagoAnimator.SetInteger("type", CAT_KAGO_KIZUKI);
                    DOTween.Sequence().AppendInterval(1f).AppendCallback(() => {
                        CatKagoAnimator.SetInteger("type", CAT_KAGO_JARE);
                        DOTween.Sequence().AppendInterval(1f).AppendCallback(() => {
                            GirlObj.SetActive(false);
                            CatKagoAnimator.SetInteger("type", CAT_KAGO_NOTHING);
                            CatObj.SetActive(true);
                            CatObj.transform.DOLocalMoveX(1f, 2f).OnComplete(() => {
                                CatObj.transform.localPosition = new Vector3(-0.172f, 0.709f, 0f);
                                CatAnimator.SetInteger("type", Cat_ZZZ);
                                GirlObj.transform.localPosition = gpos;
                                GirlObj.SetActive(true);
                                GirlAnimator.SetInteger("type", GIRL_IDLE);
                                UtilTouch.isEnabled = true;
                            });
                        });
                        PlaySound.Play(NyaaSound);
                    });
                });
            }
            else if (ActionNum == 11 && AttachedIndex == 1)
            {
                // Item 1 on the red towel. When item 2 lies on it, item 2 is returned and the
                // plain red sprite comes back. Otherwise the red towel is exchanged for item 3 and
                // the hose appears. In both cases the held item is replaced in place.
                if (isBlueTowelOnRed)
                {
                    GameObject HaveItem = ItemsObj.transform.Find("HaveItem" + HaveItemNum).gameObject;
                    int ItemNum = 2;
                    // Passing the held object's local x, truncated to int, with the new item
                    // number places the replacement where the used item sat. The old object is
                    // destroyed afterwards.
                    ItemsManager.SetItem(new int[] { ItemNum, (int)HaveItem.transform.localPosition.x });
                    Destroy(HaveItem);
                    isBlueTowelOnRed = false;
                    SpRendRedTowel.sprite = SpRedTowel;
                    PlaySound.Play(DosaSound);
                }
                else
                {
                    GameObject HaveItem = ItemsObj.transform.Find("HaveItem" + HaveItemNum).gameObject;
                    int ItemNum = 3;
                    if (ItemHistoryList.Contains(ItemNum)==false)
                    {
                        ItemDialogManager.OpenDialog(ItemNum);
                        ItemHistoryList.Add(ItemNum);
                    }
                    ItemsManager.SetItem(new int[] { ItemNum, (int)HaveItem.transform.localPosition.x });
                    Destroy(HaveItem);
                    RedTowelObj.SetActive(false);
                    // The hose is only re-shown if it has not been picked up, so removing the red
                    // towel again after taking item 4 does not bring it back.
                    if (isHoseGet == false) HoseObj.SetActive(true);
                    isRedTowelGet = true;
                    PlaySound.Play(DosaSound);
                }
            }
            else if (ActionNum == 11 && AttachedIndex == 3)
            {
                // Returning item 3 swaps it for item 1, puts the red towel back, hides the hose
                // and clears isRedTowelGet. The hose is hidden whatever isHoseGet holds.
                GameObject HaveItem = ItemsObj.transform.Find("HaveItem" + HaveItemNum).gameObject;
                int ItemNum = 1;
                ItemsManager.SetItem(new int[] { ItemNum, (int)HaveItem.transform.localPosition.x });
                Destroy(HaveItem);
                RedTowelObj.SetActive(true);
                HoseObj.SetActive(false);
                isRedTowelGet = false;
                PlaySound.Play(DosaSound);
            }
            else if (ActionNum == 11 && AttachedIndex == 2)
            {
                // Item 2 laid on the red towel is exchanged for item 1 and shown with the combined
                // sprite.
                GameObject HaveItem = ItemsObj.transform.Find("HaveItem" + HaveItemNum).gameObject;
                int ItemNum = 1;
                ItemsManager.SetItem(new int[] { ItemNum, (int)HaveItem.transform.localPosition.x });
                Destroy(HaveItem);
                isBlueTowelOnRed = true;
                SpRendRedTowel.sprite = SpRedBlueTowel;
                PlaySound.Play(DosaSound);
            }
            else if (ActionNum == 2 && AttachedIndex == 1)
            {
                // Item 1 used on the hanging towel exchanges it for item 2. The towel collider is
                // turned off and the Monohoshizao collider on, so the next taps reach the
                // Monohoshizao instead.
                GameObject HaveItem = ItemsObj.transform.Find("HaveItem" + HaveItemNum).gameObject;
                int ItemNum = 2;
                if (ItemHistoryList.Contains(ItemNum)==false)
                {
                    ItemDialogManager.OpenDialog(ItemNum);
                    ItemHistoryList.Add(ItemNum);
                }
                ItemsManager.SetItem(new int[] { ItemNum, (int)HaveItem.transform.localPosition.x });
                Destroy(HaveItem);
                isBlueTowelOnMonohoshi = false;
                BlueTowelColl.enabled = false;
                MonohoshizaoColl.enabled = true;
                SpRendMonohoshizao.sprite = SpMonohoshi;
                PlaySound.Play(DosaSound);
            }
            else if (ActionNum == 13 && AttachedIndex == 6)
            {
                // Putting item 6 back restores the Monohoshizao sprite without a towel, even if
                // isBlueTowelOnMonohoshi was true.
                isMonohoshiZaoGet = false;
                SpRendMonohoshizao.sprite = SpMonohoshi;
                GameObject HaveItem = ItemsObj.transform.Find("HaveItem" + HaveItemNum).gameObject;
                SlideLeftItem(HaveItem);
                Destroy(HaveItem);
                PlaySound.Play(PutMonohoshiSound);
            }
            else if (ActionNum == 13 && AttachedIndex == 2)
            {
                // Item 2 can be hung back only while the Monohoshizao is in place. Hanging it
                // reverses the collider swap and sets isBlueTowelOnMonohoshi, which makes a later
                // hose use fail.
                if (isMonohoshiZaoGet == false)
                {
                    GameObject HaveItem = ItemsObj.transform.Find("HaveItem" + HaveItemNum).gameObject;
                    int ItemNum = 1;
                    ItemsManager.SetItem(new int[] { ItemNum, (int)HaveItem.transform.localPosition.x });
                    Destroy(HaveItem);
                    isBlueTowelOnMonohoshi = true;
                    BlueTowelColl.enabled = true;
                    MonohoshizaoColl.enabled = false;
                    SpRendMonohoshizao.sprite = SpMonohoshiTowel;
                    PlaySound.Play(DosaSound);
                }
            }
            else if (ActionNum == 12 && AttachedIndex == 6)
            {
                // Item 6 knocks the Scop down. Its collider is off during the 1-second pose and
                // the 0.4-second fall. It is re-enabled with a zero offset at the landing spot,
                // and isScopFall then lets a tap take item 5. Item 6 is not consumed.
                UtilTouch.isEnabled = false;
                ScopColl.enabled = false;
                GirlAnimator.SetInteger("type", GIRL_MONOHOSHIZAO);
                GirlObj.transform.localPosition = new Vector3(-2.03f, -1.62f, 0f);
                DOTween.Sequence().AppendInterval(1f).AppendCallback(() => {
                    Action12_ScopObj.transform.DOLocalMoveY(-1.16f, 0.4f).OnComplete(() => {
                        ScopColl.offset = new Vector2(0f, 0f);
                        ScopColl.enabled = true;
                        GirlAnimator.SetInteger("type", GIRL_IDLE);
                        isScopFall = true;
                        UtilTouch.isEnabled = true;
                        PlaySound.Play(KonSound);
                    });
                });
            }
            else if (ActionNum == 9 && AttachedIndex == 1)
            {
                // Covering the Snake consumes item 1 and sets isSnakeInKago, the condition checked
                // by both the tap on action 9 and the hose use on action 3.
                isSnakeInKago = true;
                GameObject HaveItem = ItemsObj.transform.Find("HaveItem" + HaveItemNum).gameObject;
                SlideLeftItem(HaveItem);
                Destroy(HaveItem);
                SpRendSnake.sprite = SpSentakuKagoUra;
                PlaySound.Play(PutHebiSound);
            }
            else if (ActionNum == 3 && AttachedIndex == 4)
            {
                // Using the hose before the Snake is covered ends the stage through GetUpSnake.
                if (isSnakeInKago == false) {
                    UtilTouch.isEnabled = false;
                    GetUpSnake();
                }
                else
                {
                    UtilTouch.isEnabled = false;
                    // The hose is consumed. The water shows, and after 1 second the wet ground
                    // fades to full alpha over 2 seconds while the stage slides to x 0.
                    // SlideLeftButton is hidden during the slide so the view cannot be moved
                    // mid-tween.
                    GameObject HaveItem = ItemsObj.transform.Find("HaveItem" + HaveItemNum).gameObject;
                    SlideLeftItem(HaveItem);
                    Destroy(HaveItem);
                    GirlAnimator.SetInteger("type", GIRL_HOSE_TOLEFT);
                    GirlObj.transform.localPosition = new Vector3(8.06f, -3.27f, 0f);
                    WaterObj.SetActive(true);
                    DOTween.Sequence().AppendInterval(1f).AppendCallback(() =>
                    {
                        SpriteRenderer SpRend = WetGroundObj.GetComponent<SpriteRenderer>();
                        DOTween.ToAlpha(() => SpRend.color, color => SpRend.color = color, 1f, 2f);
                        GameObject parent = transform.parent.gameObject;
                        GameObject SlideLeftButtonObj = parent.transform.Find("SlideButton/SlideLeftButton").gameObject;
                        SlideLeftButtonObj.SetActive(false);
                        // With the towel off the Monohoshizao, the stage snaps back to -7.2 and
                        // isGroundWet is set. With the towel still hanging, the towel turns wet
                        // and the same mother failure as action 2 runs, and the slide button stays
                        // hidden.
                        if (isBlueTowelOnMonohoshi == false)
                        {
                            gameObject.transform.DOMove(new Vector2(0f, 0f), 2f).OnComplete(() =>
                            {
                                gameObject.transform.position = new Vector2(-7.2f, 0f);
                                WaterObj.SetActive(false);
                                GirlAnimator.SetInteger("type", GIRL_IDLE);
                                SlideLeftButtonObj.SetActive(true);
                                isGroundWet = true;
                                UtilTouch.isEnabled = true;
                            });
                        }
                        else
                        {
                            SpRendMonohoshizao.sprite = SpMonohoshiTowelNure;
                            gameObject.transform.DOMove(new Vector2(0f, 0f), 2f).OnComplete(() => {
                                WaterObj.SetActive(false);
                                GirlObj.transform.localPosition = new Vector3(4.66f, -3.73f, 0f);
                                GirlAnimator.SetInteger("type", GIRL_GAAN);
                                GirlObj.GetComponent<Renderer>().sortingOrder = 115;
                                MotherObj.SetActive(true);
                                DOTween.Sequence().AppendInterval(1f).AppendCallback(() => {
                                    GirlObj.transform.DOLocalMoveX(2.16f, 1.8f).OnComplete(() => {
                                        MotherObj.transform.DOLocalMoveX(2.91f, 1f).OnComplete(() => {
                                            DOTween.Sequence().AppendInterval(1f).AppendCallback(() => {
                                                FailedGameManager.DoFailed(1);
                                            });
                                        });
                                    });
                                });
                            });
                        }
                    });
                    PlaySound.Play(MizumakiSound);
                }
            }
            else if ((ActionNum == 4 && AttachedIndex == 5) ||
                      (ActionNum == 6 && AttachedIndex == 5) ||
                      (ActionNum == 7 && AttachedIndex == 5))
            {
                UtilTouch.isEnabled = false;
                float offx=0.72f;
                float offy=-0.63f;
                if(ActionNum == 4){
                    GirlObj.transform.localPosition = new Vector3(Action4_KusaObj.transform.localPosition.x + offx, Action4_KusaObj.transform.localPosition.y + offy, Action4_KusaObj.transform.localPosition.z);
                }else if(ActionNum == 6){
                    GirlObj.transform.localPosition = new Vector3(Action6_KusaObj.transform.localPosition.x + offx, Action6_KusaObj.transform.localPosition.y + offy, Action6_KusaObj.transform.localPosition.z);
                }else if(ActionNum == 7){
                    GirlObj.transform.localPosition = new Vector3(Action7_KusaObj.transform.localPosition.x + offx, Action7_KusaObj.transform.localPosition.y + offy, Action7_KusaObj.transform.localPosition.z);
                }
                GirlAnimator.SetInteger("type", GIRL_SCOP_TOLEFT);
                DOTween.Sequence().AppendInterval(1f).AppendCallback(() => {
                    if (ActionNum == 4)
                    {
                        Action4_KusaObj.SetActive(false);
                    }
                    else if (ActionNum == 6)
                    {
                        Action6_KusaObj.SetActive(false);
                    }
                    else if (ActionNum == 7)
                    {
                        Action7_KusaObj.SetActive(false);
                    }
                    GirlAnimator.SetInteger("type", GIRL_NUKENAI_TOLEFT);
                    DOTween.Sequence().AppendInterval(1f).AppendCallback(() => {
                        if (isGroundWet == true)
                        {
                            GirlAnimator.SetInteger("type", GIRL_NUKETA_TOLEFT);
                            DOTween.Sequence().AppendInterval(1f).AppendCallback(() => {
                                GameObject parent = transform.parent.gameObject;
                                GameObject SlideRightButtonObj = parent.transform.Find("SlideButton/SlideRightButton").gameObject;
                                SlideRightButtonObj.SetActive(false);
                                GameObject SlideLeftButtonObj = parent.transform.Find("SlideButton/SlideLeftButton").gameObject;
                                SlideLeftButtonObj.SetActive(false);
                                // The array matches the Kusa just pulled, so KusaAllUnplug never
                                // revisits an already hidden one.
                                if (ActionNum == 4)
                                {
                                    currentArray = p4;
                                }
                                else if (ActionNum == 6)
                                {
                                    currentArray = p6;
                                }
                                else if (ActionNum == 7)
                                {
                                    currentArray = p7;
                                }
                                KusaAllUnplug(0);
                            });
                            PlaySound.Play(SuponSound);
                        }
                        else
                        {
                            GirlAnimator.SetInteger("type", GIRL_NUKENAI_TOLEFT_HAA);
                            if (ActionNum == 4)
                            {
                                Action4_KusaObj.SetActive(true);
                            }
                            else if (ActionNum == 6)
                            {
                                Action6_KusaObj.SetActive(true);
                            }
                            else if (ActionNum == 7)
                            {
                                Action7_KusaObj.SetActive(true);
                            }
                            DOTween.Sequence().AppendInterval(1f).AppendCallback(() => {
                                GirlAnimator.SetInteger("type", GIRL_IDLE);
                                UtilTouch.isEnabled = true;
                            });
                        }
                    });
                    PlaySound.Play(GuuSound);
                });
                PlaySound.Play(ZakuzakuSound);
            }
            else if ((ActionNum == 5 && AttachedIndex == 5) ||
                     (ActionNum == 8 && AttachedIndex == 5))
            {
                UtilTouch.isEnabled = false;
                float offx=-0.72f;
                float offy=-0.63f;
                if(ActionNum == 5){
                    GirlObj.transform.localPosition = new Vector3(Action5_KusaObj.transform.localPosition.x + offx, Action5_KusaObj.transform.localPosition.y + offy, Action5_KusaObj.transform.localPosition.z);
                }else if(ActionNum == 8){
                    GirlObj.transform.localPosition = new Vector3(Action8_KusaObj.transform.localPosition.x + offx, Action8_KusaObj.transform.localPosition.y + offy, Action8_KusaObj.transform.localPosition.z);
                }
                GirlAnimator.SetInteger("type", GIRL_SCOP);
                DOTween.Sequence().AppendInterval(1f).AppendCallback(() => {
                    if (ActionNum == 5)
                    {
                        Action5_KusaObj.SetActive(false);
                    }
                    else if (ActionNum == 8)
                    {
                        Action8_KusaObj.SetActive(false);
                    }
                    GirlAnimator.SetInteger("type", GIRL_NUKENAI);
                    DOTween.Sequence().AppendInterval(1f).AppendCallback(() => {
                        if (isGroundWet == true)
                        {
                            GirlAnimator.SetInteger("type", GIRL_NUKETA);
                            DOTween.Sequence().AppendInterval(1f).AppendCallback(() => {
                                GameObject parent = transform.parent.gameObject;
                                GameObject SlideRightButtonObj = parent.transform.Find("SlideButton/SlideRightButton").gameObject;
                                SlideRightButtonObj.SetActive(false);
                                GameObject SlideLeftButtonObj = parent.transform.Find("SlideButton/SlideLeftButton").gameObject;
                                SlideLeftButtonObj.SetActive(false);
                                if (ActionNum == 5)
                                {
                                    currentArray = p5;
                                }
                                else if (ActionNum == 8)
                                {
                                    currentArray = p8;
                                }
                                KusaAllUnplug(0);
                            });
                            PlaySound.Play(SuponSound);
                        }
                        else
                        {
                            GirlAnimator.SetInteger("type", GIRL_NUKENAI_HAA);
                            if (ActionNum == 5)
                            {
                                Action5_KusaObj.SetActive(true);
                            }
                            else if (ActionNum == 8)
                            {
                                Action8_KusaObj.SetActive(true);
                            }
                            DOTween.Sequence().AppendInterval(1f).AppendCallback(() => {
                                GirlAnimator.SetInteger("type", GIRL_IDLE);
                                UtilTouch.isEnabled = true;
                            });
                        }
                    });
                    PlaySound.Play(GuuSound);
                });
                PlaySound.Play(ZakuzakuSound);
            }
        }
    }
    /// <summary>
    /// Clears any shown action view through HideActionInView and records ItemIndex in
    /// selectedViewItemIndex; ItemVal is not read.
    /// </summary>
    protected override void SetActionInView(int ItemIndex, int ItemVal)
    {
        HideActionInView();

        selectedViewItemIndex = ItemIndex;
    }

}
