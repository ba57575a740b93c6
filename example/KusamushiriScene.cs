// Unity's part for the scene Kusamushiri: builds it as the scene file would hold it (objects, components, serialized
// fields, the buttons' listeners), runs the frames, and turns typed lines into touches, clicks and animation events.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class KusamushiriScene
{
    /// <summary>
    /// Length of each simulated frame; wait turns its seconds into a rounded count of these frames.
    /// </summary>
    const float FrameTime = 1f / 60f;

    // このシーンのオブジェクト(非表示のものも)
    public static List<GameObject> All = new List<GameObject>();
    /// <summary>
    /// Every component added through Add, in creation order; a component-typed field gets the first
    /// entry here that fits its type, so this order decides which one is picked.
    /// </summary>
    static List<Component> Components = new List<Component>();

    /// <summary>
    /// The PlayerPrefs file is opened and the builder is registered before LoadScene, which looks
    /// the builder up by name; the Frame at the end then runs Awake, Start and one Update for the
    /// new objects.
    /// </summary>
    public static void Start(string playerPrefsFile)
    {
        Application.Quit();
        Host.OpenPlayerPrefs(playerPrefsFile);
        Host.AddScene("Kusamushiri", Build);
        SceneManager.LoadScene("Kusamushiri");
        Host.Frame(FrameTime);
    }

    /// <summary>
    /// Searches All, so inactive objects are found too; a duplicate name such as Background, made
    /// under three canvases, gives the first one created, and a missing name gives null.
    /// </summary>
    public static GameObject Find(string name) => All.Find(obj => obj.name == name);

    /// <summary>
    /// The first word is the command and the second an object name; a line of fewer than two words,
    /// or a name that is not found, returns without running a frame.
    /// </summary>
    public static void Do(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length < 2) return;
        if (words[0] == "wait")
        {
            // The count is seconds over frame time, rounded: wait 0.5 runs 30 frames, and wait
            // 0.01 gives 0.6, so it runs 1; the invariant culture makes the decimal point a dot.
            for (int i = 0; i < Math.Round(float.Parse(words[1], CultureInfo.InvariantCulture) / FrameTime); i++) Host.Frame(FrameTime);
            return;
        }
        GameObject obj = GameObject.Find(words[1]);
        if (obj == null)
        {
            Console.WriteLine(words[1] + " is not in the scene");
            return;
        }
        if (words[0] == "tap")
        {
            // The touch point is the world position plus the collider offset, so Action12_Scop at
            // (-2, 2) with offset (0, -1) is touched at (-2, 1) while the stage is at the origin;
            // Host.Touch only records the point, and the Frame below runs with it and then clears
            // it.
            BoxCollider2D coll = obj.GetComponent<BoxCollider2D>();
            Vector2 offset = coll != null ? coll.offset : Vector2.zero;
            Host.Touch(new Vector2(obj.transform.position.x + offset.x, obj.transform.position.y + offset.y));
        }
        else if (words[0] == "click" && obj.GetComponent<Button>() != null) obj.GetComponent<Button>().onClick.Invoke();
        else if (words[0] == "click" && obj.GetComponent<Toggle>() != null) obj.GetComponent<Toggle>().isOn = true;
        else if (words[0] == "send" && words.Length > 2) obj.SendMessage(words[2]);
        else Console.WriteLine("can't " + line);
        Host.Frame(FrameTime);
    }

    /// <summary>
    /// Parents the object before setting its position, so x and y are local to the parent, or world
    /// for a root, and records it in All for Find.
    /// </summary>
    static GameObject Obj(string name, GameObject parent, float x = 0f, float y = 0f, bool active = true)
    {
        GameObject obj = new GameObject(name);
        if (parent != null) obj.transform.SetParent(parent.transform);
        obj.transform.localPosition = new Vector3(x, y, 0f);
        obj.SetActive(active);
        All.Add(obj);
        return obj;
    }

    /// <summary>
    /// Records the component for FillSerializedFields; components that scripts add at run time are
    /// not in this list.
    /// </summary>
    static T Add<T>(GameObject obj) where T : Component, new()
    {
        T component = obj.AddComponent<T>();
        Components.Add(component);
        return component;
    }

    static void Click(GameObject obj, Action call) => Add<Button>(obj).onClick.AddListener(call);

    /// <summary>
    /// Runs on every load of the scene, which is why both lists are cleared first;
    /// FillSerializedFields comes last so that every object and component a field could name
    /// already exists.
    /// </summary>
    static void Build()
    {
        All.Clear();
        Components.Clear();

        GameObject BGMManagerObj = Obj("BGMManager", null);
        Add<AudioSource>(BGMManagerObj).clip = new AudioClip("BGM");
        Add<BGMManager>(BGMManagerObj);
        GameObject PlaySoundObj = Obj("PlaySound", null);
        Add<AudioSource>(PlaySoundObj);
        Add<PlaySound>(PlaySoundObj);

        GameObject GameContentObj = Obj("GameContent", null);
        GameObject GameManagerObj = Obj("GameManager", GameContentObj);
        Add<GameManager>(GameManagerObj);
        Add<UtilTouch>(GameManagerObj);
        GameObject SlideButtonObj = Obj("SlideButton", GameContentObj);
        GameObject SlideLeftButtonObj = Obj("SlideLeftButton", SlideButtonObj);
        GameObject SlideRightButtonObj = Obj("SlideRightButton", SlideButtonObj);

        // ステージ: 左半分はx -3.6～3.6、右半分は3.6～10.8。Action{N}_はタッチできる
        GameObject StageObj = Obj("Kusamushiri", GameContentObj);
        // Each entry is name, local x, local y and starting active state; only Action names get a
        // collider and so can be touched, and StageManager.TouchObject reads the number before the
        // underscore, e.g. 10 from Action10_NokisakiFusumaLeft.
        foreach (var (name, x, y, active) in new[] {
            ("Girl", 6f, -1f, true), ("Cat", 5.5f, 1f, false), ("Mother", 7f, -1f, false), ("WetGround", -1f, -2f, true),
            ("Action1_Sentakukago", 5.5f, 1f, true), ("Action2_BlueTowel", 0f, 0.2f, true), ("Action3_Jaguchi", 8f, -2f, true),
            ("Action4_Kusa", -3f, -3f, true), ("Action5_Kusa", -1f, -3f, true), ("Action6_Kusa", 5f, -3.5f, true),
            ("Action7_Kusa", 6.5f, -3.5f, true), ("Action8_Kusa", 8f, -3.5f, true), ("Action9_Snake", 9.5f, -2f, true),
            ("Action10_NokisakiFusumaLeft", 4f, 3f, true), ("NokisakiFusumaRight", 5.5f, 3f, true), ("Action11_RedTowelSpot", 7f, 1f, true),
            ("Action12_Scop", -2f, 2f, true), ("Action13_Monohoshizao", 0f, 1.5f, true), ("Monohoshizao", 0f, 1.5f, true),
            ("Action14_Nekojarashi", 9.5f, 1f, true), ("DropTowel", 4.66f, -3f, false), ("NekojarashiBarabara", 4.881f, 0.97f, false),
            ("Water", 8f, -2.5f, false) })
        {
            GameObject obj = Obj(name, StageObj, x, y, active);
            Add<SpriteRenderer>(obj);
            if (name.StartsWith("Action")) Add<BoxCollider2D>(obj);
        }
        Kusamushiri Kusamushiri = Add<Kusamushiri>(StageObj);
        Click(SlideLeftButtonObj, Kusamushiri.SlideLeft);
        Click(SlideRightButtonObj, Kusamushiri.SlideRight);
        Add<SpriteRenderer>(Obj("RedTowel", Find("Action11_RedTowelSpot")));
        Add<SpriteRenderer>(Obj("Hose", Find("Action11_RedTowelSpot"), active: false));
        foreach (string name in new[] { "Girl", "Cat", "Action1_Sentakukago" }) Add<Animator>(Find(name));
        Find("WetGround").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);
        Find("Action12_Scop").GetComponent<BoxCollider2D>().offset = new Vector2(0f, -1f);//落ちるまではさおで届くところ
        Find("Action13_Monohoshizao").GetComponent<BoxCollider2D>().enabled = false;//タオルを取るまでは触れない

        // ItemsManager puts held items at local x 0, 1, 2 and so on, so they appear at world x -3,
        // -2, -1 along y -5; a serialized field named ItemsObj resolves to this object.
        Add<ItemsManager>(Obj("Items", null, -3f, -5f));

        GameObject ConfigButtonObj = Obj("ConfigButton", null);
        ConfigButton ConfigButton = Add<ConfigButton>(ConfigButtonObj);
        Click(ConfigButtonObj, ConfigButton.ViewConfig);
        GameObject ConfigCanvasObj = Obj("ConfigCanvas", null);
        Obj("Background", ConfigCanvasObj, active: false);
        GameObject ConfigImageObj = Obj("BackgroundImage", ConfigCanvasObj, 0f, 13f);
        Add<CanvasGroup>(ConfigImageObj).interactable = false;
        GameObject BGMToggleObj = Obj("BGMToggle", ConfigImageObj);
        BGMToggle BGMToggle = Add<BGMToggle>(BGMToggleObj);
        ToggleGroup ToggleGroup = Add<ToggleGroup>(BGMToggleObj);
        // isOn is set before BGMToggle's listener is added, so setting this starting value does
        // not reach the listener.
        Toggle OnToggle = Add<Toggle>(Obj("OnToggle", BGMToggleObj));
        OnToggle.isOn = true;
        OnToggle.group = ToggleGroup;
        OnToggle.onValueChanged.AddListener(BGMToggle.OnValueChanged);
        Add<Toggle>(Obj("OffToggle", BGMToggleObj)).group = ToggleGroup;
        GameObject DeleteSaveDataButtonObj = Obj("DeleteSaveDataButton", ConfigImageObj);
        Click(DeleteSaveDataButtonObj, Add<DeleteSaveDataButton>(DeleteSaveDataButtonObj).DeleteSaveData);
        Click(Obj("ConfigCloseButton", ConfigImageObj), ConfigButton.HideConfig);

        GameObject SystemDialogCanvasObj = Obj("SystemDialogCanvas", null);
        SystemDialogManager SystemDialogManager = Add<SystemDialogManager>(SystemDialogCanvasObj);
        GameObject DeleteSaveDialogObj = Obj("DeleteSaveDialog", SystemDialogCanvasObj, active: false);
        Click(Obj("YesButton", DeleteSaveDialogObj), SystemDialogManager.DeleteSave);
        Click(Obj("NoButton", DeleteSaveDialogObj), SystemDialogManager.CloseDialog);

        GameObject ItemDialogCanvasObj = Obj("ItemDialogCanvas", null);
        ItemDialogManager ItemDialogManager = Add<ItemDialogManager>(ItemDialogCanvasObj);
        GameObject ItemDialogObj = Obj("ItemDialog", ItemDialogCanvasObj, active: false);
        Add<Image>(Obj("ItemImage", ItemDialogObj));
        Click(Obj("ItemDialogCloseButton", ItemDialogObj), ItemDialogManager.CloseDialog);

        GameObject HintCanvasObj = Obj("HintCanvas", null);
        Add<HintManager>(HintCanvasObj);
        Obj("HintContentButton", HintCanvasObj);

        // 失敗と成功の画面は同じ作り
        FailedGameManager FailedGameManager = Add<FailedGameManager>(Obj("FailedCanvas", null));
        Add<SuccessGameManager>(Obj("SuccessCanvas", null));
        // Both result canvases get a hidden Background, a transparent BackgroundImage that takes
        // no clicks, and a Content image, named as SuccessGameManager looks them up; only Failed
        // gets a RestartButton.
        foreach (string result in new[] { "Failed", "Success" })
        {
            GameObject CanvasObj = Find(result + "Canvas");
            Obj("Background", CanvasObj, active: false);
            GameObject ImageObj = Obj("BackgroundImage", CanvasObj);
            CanvasGroup CanvasGroup = Add<CanvasGroup>(ImageObj);
            CanvasGroup.alpha = 0f;
            CanvasGroup.interactable = CanvasGroup.blocksRaycasts = false;
            Add<Image>(Obj("Content" + result + "Image", ImageObj));
            if (result == "Failed") Click(Obj("RestartButton", ImageObj), FailedGameManager.Restart);
        }

        CanvasGroup LoadingCanvasGroup = Add<CanvasGroup>(Obj("Loading", null));
        LoadingCanvasGroup.alpha = 0f;
        LoadingCanvasGroup.blocksRaycasts = false;

        GameObject ActionInViewObj = Obj("ActionInView", null, 0f, 5f);
        Add<BoxCollider2D>(ActionInViewObj);
        Add<ActionInViewManager>(ActionInViewObj);

        FillSerializedFields();
    }

    // シーンの読み込みと同じように: GameObjectは名前(Objを除く)で、AudioClipは同じ名前で、コンポーネントは型で
    static void FillSerializedFields()
    {
        foreach (Component component in Components)
        {
            // Walks from the component's type up through its base types and stops at the first
            // type from GameObject's assembly, so fields declared in base classes such as
            // StageManager are filled too; DeclaredOnly visits each field once.
            for (Type type = component.GetType(); type.Assembly != typeof(GameObject).Assembly; type = type.BaseType)
            {
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    // As in Unity, only public fields and those marked SerializeField are filled,
                    // and static fields are never visited.
                    if (!field.IsPublic && field.GetCustomAttribute<SerializeField>() == null) continue;
                    // A GameObject field drops its Obj suffix, so ItemsObj finds Items; an
                    // AudioClip field gets a new clip named after the field, such as GetItemSound;
                    // a component field gets the first recorded component of its type or a
                    // subtype, so a PlaySound field gets the PlaySound added to the PlaySound
                    // object; a name or type that is not found gives null.
                    if (field.FieldType == typeof(GameObject)) field.SetValue(component, Find(field.Name.Remove(field.Name.Length - "Obj".Length)));
                    else if (field.FieldType == typeof(AudioClip)) field.SetValue(component, new AudioClip(field.Name));
                    else if (typeof(Component).IsAssignableFrom(field.FieldType)) field.SetValue(component, Components.Find(field.FieldType.IsInstanceOfType));
                }
            }
        }
    }
}
