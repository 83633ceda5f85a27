/*
 * Central game controller that other scripts reach through the lazily resolved Instance. Item
 * gains and losses run through LootTheItem and ConsumeItem, which refresh the backpack, hot panel
 * and recipe views together. Start grants starting items, schedules SlowUpdate, may show the intro
 * and adds saved counts from PlayerPrefs; SaveItems writes them back under keys built from each
 * type's integer value. Each accepted cage-part pickup advances historyStringIndex, which
 * SlowUpdate uses to aim the pointing arrow, and the final one sets historyItemsGathered. Pause,
 * intro, map and joystick toggles share Time.timeScale and the GAME object's active state.
 */
#pragma warning disable 0414
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

[Serializable]
// ====================================================================================================================
[RequireComponent (typeof(PlayerData))]
public class GameController : MonoBehaviour
{
    // ------------------------------------------------------------------------------------------------------------------
    [DoNotSerialize] private static GameController _myPrivateInstance;
    /// <summary>
    /// Resolution order on first access: the cached instance, then any GameController found in the
    /// scene, then one on an object named GameController, then a new object with the component
    /// added. Awake may fill the cache earlier.
    /// </summary>
    [DoNotSerialize]
    public static GameController Instance{
        get{
            // Unity's equality treats a destroyed controller as null, so a destroyed instance is
            // looked up again rather than returned.
            if(_myPrivateInstance == null){
                _myPrivateInstance = FindObjectOfType<GameController>();

                if(_myPrivateInstance == null){
                    GameObject go = GameObject.Find("GameController");
                    if(go == null){
                        go = new GameObject("GameController");
                        _myPrivateInstance = go.AddComponent<GameController>();
                    } else {
                        _myPrivateInstance = go.GetComponent<GameController>();
                    }
                }
            }
            return _myPrivateInstance;
        }
    }

    // ------------------------------------------------------------------------------------------------------------------
    [DoNotSerialize] public const string lootPhraseFormat = "You picked up {1} {0}(s)";
    [DoNotSerialize] private const string needForCookString = "You need a fire for that!";

    // ------------------------------------------------------------------------------------------------------------------
    [DoNotSerialize] public bool doPlayIntro = true;
    [DoNotSerialize] public AudioClip eatSound;
    /// <summary>
    /// Holds the loot colliders the player currently overlaps; ProcessLoot adds each collider only
    /// once. Entries whose objects were destroyed compare as null, and LootTheItem skips them.
    /// </summary>
    [DoNotSerialize] public List<Collider> lootsInRange;
    [DoNotSerialize] public GameObject LootButton;
    [DoNotSerialize] public FireLightScript fireInRange;
    [DoNotSerialize] public PlayerController playerController;
    [DoNotSerialize] public WeaponController weaponController;
    [DoNotSerialize] public PlayerData playerData;
    [DoNotSerialize] public GameObject ScreenWin;
    [DoNotSerialize] public GameObject ScreenLose;
    [DoNotSerialize] public GameObject tutor, intro;
    [DoNotSerialize] public bool doResetPlayerPrefs;
    [DoNotSerialize] bool tutorOpened;
    [DoNotSerialize] public GameObject GAME,joystickControl;
    [DoNotSerialize] public UnityEngine.UI.Image joystickImage;

    /// <summary>
    /// In this class only its length is read: it sets how many cage-part pickups run before the
    /// story is marked complete.
    /// </summary>
    [DoNotSerialize] public GameObject[] historyMessages;
    /// <summary>
    /// PlayItemPhrase shows the entry at historyStringIndex, and the repeating help hint shows the
    /// last entry.
    /// </summary>
    [DoNotSerialize] public string[] historyStrings;
    public bool historyItemsGathered;
    /// <summary>
    /// Counts accepted cage-part pickups; while it is 0, SlowUpdate keeps repeating the help hint.
    /// </summary>
    public int historyStringIndex;
    /// <summary>
    /// Index into historyTransforms of the pointing arrow's current target; it is re-picked on cage
    /// pickups.
    /// </summary>
    public int historyTransformIndex;
    [DoNotSerialize] public UnityEngine.UI.Text historyText;
    public Transform[] historyTransforms;
    [DoNotSerialize] public Transform raptorTransform;
    [DoNotSerialize] public PointingArrow pointingArrow;
    [DoNotSerialize] public bool repeatHelpMessages = true;
    /// <summary>
    /// Seconds between SlowUpdate calls. It is read when Start schedules the repeat, so later edits
    /// don't change the interval.
    /// </summary>
    [DoNotSerialize] public float slowRepeatRate = 5;
    [DoNotSerialize] public GameObject minimapCamera;

    [DoNotSerialize] public GameObject glasses;

    /// <summary>
    /// Drops by slowRepeatRate on each SlowUpdate. With the defaults of 45 and 5, the hint
    /// reappears every 9 calls, that is every 45 seconds.
    /// </summary>
    [DoNotSerialize] private float helpMessageTimer;
    [DoNotSerialize] public float helpMessageTime = 45;

    [DoNotSerialize] public string needFireplaceString = "That needs a fireplace!";
    [DoNotSerialize] public string needForKindleString = "You need more wood and tinder for that!";
    [DoNotSerialize] public string fireIsKindledString = "Fire is already kindled";
    [DoNotSerialize] public string needForAddWoodString = "Fire have to be kindled for that!";

    [DoNotSerialize] public string notMorethanoneCagesString = "You can't pick up more than one part of a spaceship cage!";

    [DoNotSerialize] public GameObject fireplacePrefab;

    // ------------------------------------------------------------------------------------------------------------------
    [DoNotSerialize] public CraftingIngredient[] startingItems;
    [DoNotSerialize] public ItemType startingEquippedWeapon;
    [DoNotSerialize] public bool doEquipSomethingOnStart;
    [DoNotSerialize] public bool canKindleFire;
    /// <summary>
    /// Set true in this class when UseItem places a campfire, and not reset here.
    /// </summary>
    [DoNotSerialize] public bool canCook;

    [DoNotSerialize] public GameObject CookButton;
    [DoNotSerialize] public AudioSource frySound;
    [DoNotSerialize] public LootJournal lootJournal;


    [DoNotSerialize] public bool autoLoad = true;

    // ------------------------------------------------------------------------------------------------------------------
    private void Awake(){

        // Takes the singleton slot only if it is empty, so a controller already resolved through
        // Instance keeps it.
        if (_myPrivateInstance == null)
            _myPrivateInstance = this;

        // Runs in Awake, before Start's LoadItems, so a reset leaves no saved counts and no
        // tutorial flag to read.
        if (doResetPlayerPrefs)
            PlayerPrefs.DeleteAll();

        // RequireComponent guarantees a PlayerData on this object, so this lookup finds one.
        playerData = GetComponent<PlayerData>();

        helpMessageTimer = helpMessageTime;
    }

    public int[] save;

    // ------------------------------------------------------------------------------------------------------------------
    private void Start(){
        // Starting items go through LootTheItem, so each one posts a journal line. Equip indexes
        // the backpack dictionary directly, so startingEquippedWeapon must be among the granted
        // items.
        if (startingItems != null) {
            if (startingItems.Length > 0) {
                foreach (CraftingIngredient item in startingItems) {
                    LootTheItem(item.type, item.count);
                }
                
                if (doEquipSomethingOnStart) {
                    Equip(startingEquippedWeapon);
                } else {
                    weaponController.CloseInventory();
                }
            }
        }


        // SlowUpdate first runs after slowRepeatRate seconds and then repeats at that interval.
        InvokeRepeating("SlowUpdate",slowRepeatRate,slowRepeatRate);

        // SwitchIntro(true) also pauses the game until the intro is closed.
        if (doPlayIntro)
            SwitchIntro(true);

        if (autoLoad)
            StartCoroutine(LoadAfterAFrame());


        // The buffer must exist before LoadItems, which writes into it. Loaded counts add to any
        // starting items, because LootTheItem sums them with what the backpack already holds.
        save = new int[1000];

        LoadItems();
    }


    /// <summary>
    /// Persists a fixed list of 14 item types, and LoadItems reads the same list. A type added to
    /// one list must be added to the other, or its key is never read back.
    /// </summary>
    public void SaveItems()
    {
            Saveitem(ItemType.Wood);
            Saveitem(ItemType.Stone);
            Saveitem(ItemType.Medicine);
            Saveitem(ItemType.GreenLeaf);
            Saveitem(ItemType.Meat);
            Saveitem(ItemType.Water);
            Saveitem(ItemType.LWAXEK);
            Saveitem(ItemType.PickAxe);
            Saveitem(ItemType.LWMetalKnife);
            Saveitem(ItemType.LWMetalPick);
            Saveitem(ItemType.LWSPEAR);
            Saveitem(ItemType.LWTorch);
            Saveitem(ItemType.Metal);

            Saveitem(ItemType.Knife);
        
    }
    /// <summary>
    /// A type missing from the backpack is stored as 0, so a later load grants none of it rather
    /// than an old count. The key is "itemt" plus the type's integer value, e.g. "itemt5" for value
    /// 5.
    /// </summary>
    void Saveitem(ItemType t)
    {
        Debug.Log("SAVE " + ((int)t));

        if(InventoryBackpack.Instance.itemsDictionary.ContainsKey(t))
        {


            save[(int)t] = InventoryBackpack.Instance.itemsDictionary[t].count;
         
        }else{
            save[(int)t] = 0;
        }

        PlayerPrefs.SetInt("itemt" + ((int)t), save[(int)t]);
        
        
    }

    void LoadItems()
    {

            Loaditem(ItemType.Wood);
            Loaditem(ItemType.Stone);
            Loaditem(ItemType.Medicine);
            Loaditem(ItemType.GreenLeaf);
            Loaditem(ItemType.Meat);
            Loaditem(ItemType.Water);
            Loaditem(ItemType.LWAXEK);
            Loaditem(ItemType.PickAxe);
            Loaditem(ItemType.LWMetalKnife);
            Loaditem(ItemType.LWMetalPick);
            Loaditem(ItemType.LWSPEAR);
            Loaditem(ItemType.LWTorch);
            Loaditem(ItemType.Metal);
            Loaditem(ItemType.Knife);
        
    }
    void Loaditem(ItemType t)
    {
        if (PlayerPrefs.HasKey("itemt" + ((int)t)))
        {


            
            save[(int)t] = PlayerPrefs.GetInt("itemt" + ((int)t));
            
            // Water and Medicine come back 3 fewer, floored at 0: a saved 2 loads as 0, and a
            // saved 5 loads as 2.
            if(t == ItemType.Water || t == ItemType.Medicine)
            {
                save[(int)t] -= 3;
                
                if (save[(int)t] < 0)
                    save[(int)t] = 0;
            }
            
            // PickAxe and LWTorch come back 1 fewer, also floored at 0.
            if(	t == ItemType.PickAxe || t == ItemType.LWTorch)
            {
                save[(int)t] -= 1;
                if (save[(int)t] < 0)
                    save[(int)t] = 0;
            }
            
        }else{
            save[(int)t] = 0;
        }
        
        // Only positive counts are granted, so no zero-count pickup message is posted.
        if(save[(int)t] > 0)
            LootTheItem(t, save[(int)t]);
        
    }

    IEnumerator LoadAfterAFrame(){

        //Give time to all Awake & Start methods:
        yield return new WaitForEndOfFrame();
        SaveAndLoad.Instance.Load();
    }

    private void FixedUpdate(){

       // Stats update on the fixed step, so their rate doesn't depend on frame rate. At timeScale
       // 0 Unity skips FixedUpdate, so stats freeze while paused.
       playerData.UpdateStats();

        // Key R wipes all PlayerPrefs, including saves and the tutorial flag; it is read as held,
        // since a fixed step may fall on no frame of the press.
        if(Input.GetKey(KeyCode.R))
        PlayerPrefs.DeleteAll();
    
    }

    private void SlowUpdate(){
        // Does nothing while the game is paused.
        if(Time.timeScale > 0){

            // The help hint repeats only until the first cage part is picked up.
            if(repeatHelpMessages && historyStringIndex == 0)
            {
                helpMessageTimer -= slowRepeatRate;
                
                if(helpMessageTimer <= 0)
                {
                    helpMessageTimer = helpMessageTime;
                 
                    // historyStrings must not be empty, because Last throws on an empty sequence.
                    historyText.text = historyStrings.Last();
             
                    historyText.transform.parent.gameObject.SetActive(true);
                    
                    if(! pointingArrow.gameObject.activeInHierarchy)
                        pointingArrow.gameObject.SetActive(true);
                }
            }

            // After the first pickup, the arrow points to the chosen history transform until cage
            // details are held, then to raptorTransform.
            if(historyStringIndex > 0)
            {

                if(! pointingArrow.gameObject.activeInHierarchy)
                    pointingArrow.gameObject.SetActive(true);


                if(! InventoryBackpack.Instance.itemsDictionary.ContainsKey(ItemType.CageDetails))
                    pointingArrow.tar = historyTransforms[historyTransformIndex];
                else
                    pointingArrow.tar = raptorTransform;
            }
        }
    }
    /// <summary>
    /// Does nothing without a minimap camera. Otherwise it shows either the map or GAME and hides
    /// the joystick while the map is up; it does not change timeScale.
    /// </summary>
    public void ShowHideMap(bool on)
    {
        if(minimapCamera == null)
            return;

        GAME.SetActive(!on);
        minimapCamera.SetActive(on);

        if (on) {
            HideJOY();
        }else{
            ShowJOY();
        }
    }

    public void ADDF()
    {
    }

    // ------------------------------------------------------------------------------------------------------------------

    #region Craft
    public void Cook()
    {
       // Cooking works only after a campfire has been placed. Fried meat is added before the meat
       // is consumed, and then the inventory closes.
       bool haveMeat = InventoryBackpack.Instance.itemsDictionary.ContainsKey(ItemType.Meat);

        if(haveMeat && canCook)
        {
            LootTheItem(ItemType.FriedMeat, 1);
            ConsumeItem(ItemType.Meat);
            weaponController.CloseInventory();

            if(frySound != null)
                frySound.Play();
        }
    }

    public void CraftItem(CraftingRecipe craftingRecipe)
    {
        // No availability check is made here, so callers must ensure the ingredients are present.
        // A recipe needing 2 wood and 1 stone makes three ConsumeItem calls, and then every result
        // is granted.
        foreach (var ingredient in craftingRecipe.ingredients)
            for(int i=0;i < ingredient.count;i++)
            ConsumeItem(ingredient.type);

       foreach (var result in craftingRecipe.results)
           LootTheItem(result.type, result.count);
    }
    #endregion // Craft

    #region Interaction

    public void UseItem(ItemType type)
    {
            // Item types without a case here do nothing.
            switch(type)
            {

                // Using the kettle adds one snow and keeps the kettle.
                case ItemType.Kettle: LootTheItem(ItemType.Snow, 1); break;
                case ItemType.Campfire:
                    RaycastHit hit;
                    // Casts straight down from the player. On a hit, the fireplace spawns one unit
                    // past the ground point along the player's facing, and then cooking is enabled
                    // and the campfire item is used. With nothing below, nothing changes and the
                    // item is kept.
                    if (Physics.Raycast(playerController.transform.position, Vector3.down, out hit))
                    {
                        Instantiate(fireplacePrefab, hit.point + playerController.transform.forward, Quaternion.identity);
                        canCook = true;
                        ConsumeItem(ItemType.Campfire);
                    }
                    break;
                case ItemType.Wood:
                    // The fire's enabled flag serves as its lit state, and wood goes only into a
                    // lit fire in range.
                    if (canKindleFire && fireInRange != null)
                    {
                        if (fireInRange.enabled)
                        {
                            ConsumeItem(ItemType.Wood);
                            fireInRange.AddWood(1);
                        }
                        else
                        {
                            lootJournal.AddText(needForAddWoodString, true);
                        }
                    }
                    else
                    {
                        lootJournal.AddText(needFireplaceString, true);
                    }
                    break;
                case ItemType.Matches:
                    // Kindling needs an unlit fire in range plus tinder and wood in the backpack.
                    // It uses one each of matches, tinder and wood, feeds that wood to the fire
                    // and lights it.
                    if (canKindleFire && fireInRange != null)
                    {
                        if (fireInRange.enabled)
                        {
                            lootJournal.AddText(fireIsKindledString, true);
                        }
                        else if (InventoryBackpack.Instance.itemsDictionary.ContainsKey(ItemType.Tinder) && InventoryBackpack.Instance.itemsDictionary.ContainsKey(ItemType.Wood))
                        {
                            ConsumeItem(ItemType.Matches);
                            ConsumeItem(ItemType.Tinder);
                            ConsumeItem(ItemType.Wood);
                            fireInRange.AddWood(1);
                            fireInRange.enabled = true;
                            weaponController.CloseInventory();
                        }
                        else
                        {
                            lootJournal.AddText(needForKindleString, true);
                        }
                    }
                    else
                    {
                        lootJournal.AddText(needFireplaceString, true);
                    }
                    break;
            }
    }

    public void PlayItemPhrase(ItemType type)
    {
        switch (type)
        {
            // The text shown depends on how many cage parts were already accepted, so
            // historyStringIndex must stay within historyStrings.
            case ItemType.CageDetails:
                historyText.text = historyStrings[historyStringIndex];
                historyText.transform.parent.gameObject.SetActive(true);

                break;
        }
    }
    #endregion // Interaction
    #region Looting

    // ------------------------------------------------------------------------------------------------------------------

    public void ProcessLoot(Collider other, bool isEnter)
    {
        // Called on trigger enter and exit. On enter the collider is added if it isn't listed yet;
        // on exit it is removed.
        LootButton.SetActive(isEnter);
        if (isEnter)
        {
            if (!lootsInRange.Contains(other))
            {
                lootsInRange.Add(other);
            }
        } else if (lootsInRange.Contains(other))
        {
            lootsInRange.Remove(other);
        }
    }

    // ------------------------------------------------------------------------------------------------------------------

    public void LootTheItem()
    {
        // Each call loots only the first non-null collider in range.
        if (lootsInRange.Where(l => l != null).Count() > 0)
        {
            LootItem li;
            Collider collider = lootsInRange.Where(l => l != null).FirstOrDefault();
            li = collider.GetComponent<LootItem>();
            if (li != null)
                LootTheItem(li);
            else
            {
                // A collider without a LootItem is dropped from the list and its object destroyed.
                if(lootsInRange.Contains(collider))
                    lootsInRange.Remove(collider);
                Destroy(collider.gameObject);
            }

            // The count includes destroyed (null) entries, so the button stays visible until a
            // call finds no live entry and clears the list.
            if (lootsInRange.Count <= 0)
            {
                LootButton.SetActive(false);
            }
        } else
        {
            LootButton.SetActive(false);
            lootsInRange.Clear();
        }
    }

    public void LootTheItem(LootItem item)
    {
        // Contents are granted only when Loot returns true.
        if (item.Loot())
        {
            foreach (var ingredient in item.whatToLoot)
            {
                LootTheItem(ingredient.type, ingredient.count);
            }
        }
    }

    public void LootTheItem(ItemType type, int count)
    {
        // Runs before the count update, so the "already holds a cage" check sees the state prior
        // to this pickup; a refused part is not added.
        if (type == ItemType.CageDetails)
        {
            if (!SpecialForCageDetails())
                return;
        }

        InventoryBackpack.Instance.gridLayoutGroup.enabled = true;
        int newItemCount;
        // New total is the held count plus count: holding 2 stone and looting 3 sends 5.
        if (InventoryBackpack.Instance.itemsDictionary.ContainsKey(type))
        {
            newItemCount = (InventoryBackpack.Instance.itemsDictionary[type].count + count);
        }
        else
        {
            newItemCount = count;
        }
         
        
        // Both views receive the absolute total; then the recipe details and availability refresh.
        InventoryBackpack.Instance.UpdateItemCount(type, newItemCount);
        InventoryHotPanel.Instance.UpdateItemCount(type, newItemCount);
        RecipeDetails.Instance.UpdateCount();
        RecipesWindow.Instance.UpdateAvailability();

        // The name lookup in ItemsSetup must find the type for the message to be built.
        lootJournal.AddText(String.Format(lootPhraseFormat, ItemsSetup.Instance.itemsDictionary[type].itemName, count), true);
    }

    public bool SpecialForCageDetails()
    {
        // Refuses a second cage part while one is held; otherwise the story advances.
        if (InventoryBackpack.Instance.itemsDictionary.ContainsKey(ItemType.CageDetails))
        {
            lootJournal.AddText(notMorethanoneCagesString, true);
            return false;
        }

        historyStringIndex++;

        // With N history messages, pickups 1 to N-2 choose a new arrow target and pickup N-1
        // completes the story. With 4 messages, indices 1 and 2 re-target and index 3 sets
        // historyItemsGathered.
        if (historyStringIndex < historyMessages.Length - 1)
        {
            int prevIndex = historyTransformIndex;
            // Re-rolls until the index is a non-null transform different from the previous one.
            // historyTransforms therefore needs at least two non-null entries for the loop to end.
            do
            {
                historyTransformIndex = UnityEngine.Random.Range(0, historyTransforms.Length);
            } while (historyTransforms[historyTransformIndex] == null || historyTransformIndex == prevIndex);
        }
        else
        {
            historyItemsGathered = true;

            if(pointingArrow.gameObject.activeInHierarchy)
                pointingArrow.gameObject.SetActive(false);
        }

        return true;
    }

    public bool ConsumeItem(ItemType type)
    {
        // Returns false and changes nothing when the type is absent or its count is 0. Otherwise
        // one unit is removed and the hot panel gets the count one lower, e.g. 3 becomes 2.
        if (InventoryBackpack.Instance.itemsDictionary.ContainsKey(type) && InventoryBackpack.Instance.itemsDictionary[type].count > 0)
        {
            int newItemCount = InventoryBackpack.Instance.itemsDictionary[type].count;
            newItemCount--;
            InventoryBackpack.Instance.RemoveItem(type);
            InventoryHotPanel.Instance.UpdateItemCount(type, newItemCount);
            RecipeDetails.Instance.UpdateCount();
            RecipesWindow.Instance.UpdateAvailability();
            
            Debug.Log("Consume Item: " + type);
            return true;
        }

        return false;
    }

    #endregion // Looting

    #region equip
    public void Equip(ItemType type)
    {
        // The type must be held, because the backpack is indexed directly. A clone of the backpack
        // item is equipped with its itemStats copied from the original, and then the weapon model
        // switches.
        InventoryItem origItem = InventoryBackpack.Instance.itemsDictionary[type];
        InventoryItem equippedItem = Instantiate(origItem);
        equippedItem.parentInventory = InventoryBackpack.Instance;
        equippedItem.itemStats = origItem.itemStats;
        InventoryEquipped.Instance.AddItem(equippedItem);

        weaponController.ChangeWeaponTo(type);
    }
    #endregion // Equip

    #region eat
    public void Eat(ItemType type)
    {
        ItemStats stats = ItemsSetup.Instance.itemsDictionary[type];
        // Only FoodStats items can be eaten. Stats change only if ConsumeItem removed a unit, and
        // the sound plays at the player's position when a clip is assigned.
        if (stats is FoodStats)
        {
            FoodStats fs = stats as FoodStats;
            if (ConsumeItem(type))
            {
                
                    playerData.ChangeStats(fs.healingAmount, fs.energyAmount, fs.fulnessAmount, fs.oxygenAmount, fs.waterAmount, fs.warmAmount);

                    if(eatSound != null)
                        AudioSource.PlayClipAtPoint(eatSound, playerController.transform.position);
            }
        }

    }
    #endregion // eat

    #region ui settings
    public void SwitchIntro(bool on)
    {
        // Opening the intro pauses the game and hides GAME, and the joystick's first child image
        // is made fully transparent. Closing it resumes play and sets the history state to Born.
        SetPause(on);
        GAME.SetActive(!on);
        intro.SetActive(on);

        Color joyColor = Color.white;
        if(on) joyColor.a = 0;

        joystickControl.transform.GetChild(0).GetComponent<UnityEngine.UI.Image>().color = joyColor;

        if (!on)
        {
            playerData.historyState = HistoryState.Born;
        }

    }

    public void OpenTutor()
    {
        // The "tutor" key makes the tutorial appear only once; after that, calls just unpause.
        // Pressing R or doResetPlayerPrefs clears the key, so the tutorial shows again.
        tutorOpened = PlayerPrefs.HasKey("tutor");
        if (tutorOpened)
        {
            SetPause(false);
        }
        else
        {
            tutor.SetActive(true);
            SetPause(true);
            tutorOpened = true;
            PlayerPrefs.SetString("tutor", "true");
        }
    }

    public void HideJOY()
    {
        joystickControl.GetComponent<Canvas>().enabled = false;
        joystickImage.enabled = false;
    }

    public void ShowJOY()
    {
        joystickControl.GetComponent<Canvas>().enabled = true;
        joystickImage.enabled = true;
    }

	public void LoadMenu(){
		
		Application.LoadLevel ("menu");
		
		// timeScale is restored because a paused scale would carry over into the loaded scene. The
		// scene load completes after this frame, so this line still runs.
		Time.timeScale = 1;
		
	}
	
	public void Replay(){
		
		Application.LoadLevel ("game");
		
		Time.timeScale = 1;
		
	}

    #endregion
    // ------------------------------------------------------------------------------------------------------------------
    public void SetPause(bool on)
    {
        // Pausing and resuming set timeScale and playerData.gameState together and hide or show
        // the joystick.
        if (on)
        {
            Time.timeScale = 0;
            playerData.gameState = GameState.Pause;
            HideJOY();
        }
        else
        {
            Time.timeScale = 1;
            playerData.gameState = GameState.Play;
            ShowJOY();
        }
    }

}
