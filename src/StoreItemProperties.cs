using UnityEngine;
using System.Collections;

/// <summary>
/// Store item properties.
/// 
/// This is base class for all guns properties.
/// All the gun stats are laoded from this file.
/// 
/// All save and load functions are called from this class.
/// 
/// </summary>
public class StoreItemProperties : MonoBehaviour {
	
	//integer to show current item index
	public static int currentItem = 0;
	
	//parameters show items in the store and there properties
	public static string[] 	statsS 			= {"Fire power", "Timer", "Quiver", "Divine", "Health Icon"};
	public static string[] 	statsSS 		= {"Fire power", "Health Icon", "Timer", "Timer", "Timer"};
	public static string[] 	statsSName 		= {"FIRE POWER", "RELOAD RATE", "QUIVER SIZE", "DIVINE VISION", "HEALTH"};
	public static string[] 		statsSquadName 		= {"FIRE POWER", "HEALTH", string.Empty, string.Empty, string.Empty};
	public static string[] 	statsSNameSpear = {"FIRE POWER", "RELOAD RATE", "ACCURACY", "DIVINE VISION", "HEALTH"};
	public static string[] 	statsM 			= {"Fire Power", "Reload Rate", "Accuracy", "Divine Vision", "Health"};
	public static string[] 	statsSjson 		= {"FirePower", "ReloadTime", "QuiverSize", "VisionTime", "Health"};
	public static string[]	filenames		= {"B",  "Ar", "Sp", "Ca", "Ca", "Sq"};
	public static int[]		itemCount		= {10, 8, 5, 4, 4, 10};
	
	public static float[,] itemPropertiesMaxValues = {{541f, 0.606f, 31, 19.2f, 350},
		{96, 1200, 65, 350, 6889},
		{485, 0.54f, 21, 135, 50},
		{1213, 0.357f, 21, 135, 50},
		{19, 500,  10, 105, 105},
		{1722, 1083,  3.84f, 135, 50}};
	
	/// <summary>
	/// The total items.
	/// default is 5 no. of stats
	/// </summary>
	public int totalItems = 5;
	
	/// <summary>
	/// The total store items.
	/// Total base and throwables.
	/// </summary>
	public int totalStoreItems = 6;
	
	
	/// <summary>
	/// The item upgrade levels.
	/// </summary>
	public int[] itemUpgradeLevels 			= new int[5];
	
	/// <summary>
	/// The item upgrade levels selected.
	/// </summary>
	public int[] itemUpgradeLevelsSelected 	= new int[5];
	
	/// <summary>
	/// The this game object.
	/// </summary>
	public static GameObject thisGameObject;
	
	/// <summary>
	/// The _running.
	/// </summary>
	private bool _running;
	
	/// <summary>
	/// The is running.
	/// </summary>
	public bool isRunning;
	
	/// <summary>
	/// The gunstats.
	/// </summary>
	protected UIProgressBar[]	gunstats;
	
	/// <summary>
	/// The gun green.
	/// </summary>
	protected UIProgressBar[]	gunGreen;
	
	/// <summary>
	/// The gun red.
	/// </summary>
	protected UIProgressBar[]	gunRed;
	
	/// <summary>
	/// The statstext.
	/// </summary>
	protected UITextInstance[]	statstext;
	
	/// <summary>
	/// The statsdigit.
	/// </summary>
	protected UITextInstance[]	statsdigit;
	
	/// <summary>
	/// The itemname.
	/// </summary>
	protected string itemname;

	/// <summary>
	/// The current index of the save string.
	/// </summary>
	protected string currentSaveString;
	
	/// <summary>
	/// The itemprice.
	/// </summary>
	protected int itemprice;
	
	/// <summary>
	/// The itempricetype.
	/// </summary>
	protected string itempricetype;
	
	/// <summary>
	/// The isItemPurchased.
	/// </summary>
	protected bool isItemPurchased;
	
	/// <summary>
	/// The isItemLockable.
	/// </summary>
	protected bool isItemLockable;
	
	/// <summary>
	/// The itemLock.
	/// </summary>
	protected ItemLock itemLock;
	
	/// <summary>
	/// The item properties list.
	/// </summary>
	protected ArrayList[] itemPropertiesList;

	/// <summary>
	/// The json new hash table (to save gc)
	/// </summary>
	private static Hashtable _jsonNewHashTable;

	/// <summary>
	/// The json text last loaded.
	/// </summary>
	private static string _jsontextNew = string.Empty;
	
	/// <summary>
	/// Gets the short name of the perk.
	/// It is being used for saving upgrade levels
	/// </summary>
	/// <returns>
	/// The short name.
	/// </returns>
	/// <param name='name'>
	/// Name.
	/// </param>
	public static string getShortName(string name){
		// Every code is exactly two characters. getItemInfoFromDataString strips two characters
		// after matching one. Unknown names fall back to "ZZ".
		switch(name){
		default:return "ZZ";
		case "FirePower":return "FP";
		case "ReloadTime":return "RT";
		case "QuiverSize":return "QS";
		case "VisionTime":return "VT";
		case "Health":	return "HE";
		}
	}
	
	/// <summary>
	/// Strings to key type.
	/// </summary>
	/// <returns>
	/// The to key type.
	/// </returns>
	/// <param name='key'>
	/// Key.
	/// </param>
	private static ItemLockKeys stringToKeyType(string key){
		// An unrecognised key maps to Level, the same as "level".
		switch(key){
		default:return ItemLockKeys.Level;
		case "level":return ItemLockKeys.Level;
		case "rank":return ItemLockKeys.Rank;
		case "medals":return ItemLockKeys.Medals;
		case "stars":return ItemLockKeys.Stars;
		}
	}
	
	/// <summary>
	/// Start this instance.
	/// sets all the items as purchased
	/// starter
	/// </summary>
	public void Start(){
		// Every store item sets this static on Start, so it refers to whichever instance ran Start
		// last.
		thisGameObject		= this.gameObject;
		// Marks item 1 of each category as purchased on every Start, e.g. "B1", "Ar1", "Sp1".
		// "Ca1" is written twice because "Ca" appears twice in filenames.
		for(int count=0;count<totalStoreItems;count++)
			setItemPurchased (filenames[count]+1, true);
	}
	
	
	/// <summary>
	/// Changes the stats.
	/// changes stats from intially starting value to final
	/// this is for animation
	/// </summary>
	/// <returns>
	/// The stats.
	/// </returns>
	/// <param name='statsvalues'>
	/// Statsvalues.
	/// </param>
	/// <param name='numberTostart'>
	/// Number toset.
	/// </param>
	/// <param name='numberOfBarsToDraw'>
	/// Number of bars to draw.
	/// </param>
	protected IEnumerator changeStats(float[] statsvalues, int numberTostart, int numberOfBarsToDraw){
		// Clearing _running stops an earlier changeStats loop on this component. This call then
		// waits for that loop to clear isRunning before it takes over the bars.
		_running		= false;
		while(isRunning)
			yield return null;
		
		// Two extra frames pass before the bars move again, after any earlier animation has ended.
		yield return null;
		yield return null;
		_running		= true;
		isRunning		= true;
		// One bit per stat, set while that bar is still moving. With five stats this starts at 2^5
		// - 1 = 31 (binary 11111), and the loop ends when it reaches 0.
		int counter 	= (int)(Mathf.Pow(2, statsvalues.Length) - 1);
		int[] dir		= new int[statsvalues.Length];
		for(int loop = 0; loop <dir.Length; loop++)
			dir[loop]	= statsvalues[loop]>gunstats[loop].value?1:-1;
		
		while(_running){
			for (int count=numberTostart; count < (numberOfBarsToDraw + numberTostart); count++) {
				// Clearing isRunning from outside aborts the animation. The bars then stay
				// wherever they have reached.
				if(isRunning){
					// Bars move one unit per second of frame time, so a change across the full
					// 0..1 range takes about one second.
					gunstats[count].value		+= dir[count]*Time.deltaTime;
					// The product turns positive only once the bar has passed its target in its
					// own direction. The bar is then snapped to the target and its bit is cleared.
					if((dir[count]*(gunstats[count].value - statsvalues[count])) > 0){
						gunstats[count].value	= statsvalues[count];
						dir[count]				= 0;
						counter 				&= ~(1 << count);	
					}
				}else{
					counter = 0;
					break;
				}
			}
			if(counter == 0){
				_running = false;
			}
			yield return null;
		}
		isRunning = false;
	}
	
	/// <summary>
	/// Loads the gun info.
	/// loads all the gun properties from json file
	/// and fill in all the neccessary parameters
	/// </summary>
	/// <param name='filename'>
	/// Filename.
	/// </param>
	/// <param name='itemprops'>
	/// Itemprops.
	/// </param>
	private void loadGunInfo(string filename, string[] itemprops){
		// Each load replaces the shared static JSON table and text. Only the latest parse is kept.
		TextAsset	jsont		= Constant.GetTextAsset(filename);

		_jsontextNew = jsont.text;
		
		_jsonNewHashTable 		= MiniJsonExtensions.hashtableFromJson(_jsontextNew);
		
		itemname				= _jsonNewHashTable["name"].ToString();
		// The price is parsed as a float and then truncated, so "120.0" becomes 120 and "99.9"
		// becomes 99.
		itemprice				= (int)float.Parse(_jsonNewHashTable["price"].ToString());
		itempricetype			= _jsonNewHashTable["type"].ToString();
		
		itemPropertiesList 		= new ArrayList[itemprops.Length];
		itemUpgradeLevels 		= new int[itemprops.Length];
		itemUpgradeLevelsSelected = new int[itemprops.Length];
		
		// The file prefix selects the row in equippedWeaponValues: B 0, Ar 1, Sp 2, Ca 3, anything
		// else 5. Row 4 is never chosen here.
		int type = -1;
		if(filename.StartsWith("B")){
			type = 0;
		}else if (filename.StartsWith("Sp")){
			type = 2;
		}else if (filename.StartsWith("Ca")){
			type = 3;
		}else if (filename.StartsWith("Ar")){
			type = 1;
		}else{
			type = 5;
		}
		for(int i=0; i<itemprops.Length; i++){
			// Each stat holds a list of per-level entries. The starting levels come from the
			// equipped row, not from saved prefs.
			itemPropertiesList[i] 			= (ArrayList)_jsonNewHashTable[itemprops[i]];
			itemUpgradeLevels[i]			= GlobalScript.equippedWeaponValues[type, i];
			itemUpgradeLevelsSelected[i]	= GlobalScript.equippedWeaponValues[type, i];
		}
		
		// Purchase flag key: playerId + filename + "p". Any non-zero value counts as purchased.
		isItemPurchased							= AppPrefsNew.GetInt(GlobalScript.playerId + filename + "p"
															 , 0)==0?false:true;
		//ITEM LOCK KEYS
		if(_jsonNewHashTable.ContainsKey("lock") && !isItemPurchased){
			isItemLockable			= true;
			itemLock				= new ItemLock();
			Hashtable	keyval 		= (Hashtable)_jsonNewHashTable["lock"];
			itemLock.key			= ItemLockKeys.Level;
			itemLock.value			= keyval["value"];
		}else{
			// itemLock is never left null, even when there is no lock.
			isItemLockable = false;
			itemLock				= new ItemLock();
		}
		
	}
	
	/// <summary>
	/// Gets the item properties.
	/// </summary>
	/// <returns>
	/// The item properties.
	/// </returns>
	/// <param name='filename'>
	/// Filename.
	/// </param>
	/// <param name='itemprops'>
	/// Itemprops.
	/// </param>
	public static Hashtable getItemProperties(string filename, string[] itemprops){
		TextAsset	jsont			= Constant.GetTextAsset(filename);
		_jsontextNew 				= jsont.text;
		
		_jsonNewHashTable 		= MiniJsonExtensions.hashtableFromJson(_jsontextNew);
		Hashtable	temptextNew 	= new Hashtable();
		temptextNew.Add("name", _jsonNewHashTable["name"]);
		temptextNew.Add("price", _jsonNewHashTable["price"]);
		temptextNew.Add("type", _jsonNewHashTable["type"]);
		
		int type = -1;
		if(filename.StartsWith("B")){
			type = 0;
		}else if (filename.StartsWith("Sp")){
			type = 2;
		}else if (filename.StartsWith("Ca")){
			type = 3;
		}else if (filename.StartsWith("Ar")){
			type = 1;
		}else{
			type = 5;
		}
		
		for(int i=0; i<itemprops.Length; i++){
			ArrayList	temp			= (ArrayList)_jsonNewHashTable[itemprops[i]];
			int			upgradelevel	= GlobalScript.equippedWeaponValues[type, i];
			// The level is clamped to 0..5, so each stat list in the JSON needs at least six
			// entries.
			upgradelevel				= Mathf.Clamp(upgradelevel, 0, 5);
			temptextNew.Add(itemprops[i], ((Hashtable)temp[upgradelevel])["value"]);
		}
		
		bool		itemPurchased							= AppPrefsNew.GetInt(GlobalScript.playerId + filename + "p", 0)==0?false:true;
		temptextNew.Add("p"						, itemPurchased);
		temptextNew.Add("filename"				, filename);
		// lockkey and lockvalue appear in the result only for a locked, unpurchased item. Callers
		// must check for them first.
		if(_jsonNewHashTable.ContainsKey("lock") && !itemPurchased){
			Hashtable	keyval 		= (Hashtable)_jsonNewHashTable["lock"];
			temptextNew.Add("lockkey", ItemLockKeys.Level);
			temptextNew.Add("lockvalue", keyval["value"]);
		}
		return temptextNew;
	}
	
	/// <summary>
	/// Gets the upgrade cost of recm.
	/// gives the next upgrade cost the item
	/// </summary>
	/// <returns>
	/// The upgrade cost of recm.
	/// </returns>
	/// <param name='filename'>
	/// Filename.
	/// </param>
	/// <param name='itemprops'>
	/// Itemprops.
	/// </param>
	public static int getUpgradeCostOfRecm(string filename, string[] itemprops){
		
		TextAsset jsont 				= Constant.GetTextAsset(filename);
		_jsontextNew 					= jsont.text;
		
		_jsonNewHashTable 				= MiniJsonExtensions.hashtableFromJson(_jsontextNew);
		ArrayList		powerobjects 	= (ArrayList)_jsonNewHashTable[itemprops[0]];
		// Reads the saved selected level, key playerId + filename + "FPLS", for the first stat
		// only.
		int				upgradelevel 	= AppPrefsNew.GetInt(GlobalScript.playerId + filename 
												 + getShortName(itemprops[0]) + "LS", 0);
		// Returns the price of the next level. Saved level 2 gives the price at index 3. Once
		// level 5 is reached, the level-5 price is returned again.
		upgradelevel					= Mathf.Clamp(upgradelevel + 1, 0, 5);
		return int.Parse(((Hashtable)powerobjects[upgradelevel])["price"].ToString());
	}
	
	/// <summary>
	/// Gets the upgrade cost of recm.
	/// get upgrade cost by items and it's indeces
	/// </summary>
	/// <returns>
	/// The upgrade cost of recm.
	/// </returns>
	/// <param name='itemType'>
	/// Item type.
	/// </param>
	/// <param name='itemIndex'>
	/// Item index.
	/// </param>
	public static int getUpgradeCostOfRecm(int itemType, int itemIndex){
				
		// Item indexes are 0-based and file names are 1-based, e.g. itemType 1 and itemIndex 2
		// give "Ar3".
		return getUpgradeCostOfRecm(filenames[itemType] + string.Empty + (itemIndex + 1), statsSjson);
	}
	
	
	/// <summary>
	/// Gets the item properties.
	/// </summary>
	/// <returns>
	/// The item properties.
	/// </returns>
	/// <param name='itemType'>
	/// Item type.
	/// </param>
	/// <param name='itemIndex'>
	/// Item index.
	/// </param>
	public static Hashtable getItemProperties(int itemType, int itemIndex){
		return getItemProperties(filenames[itemType] + string.Empty + (itemIndex + 1), statsSjson);
	}
	
	
	/// <summary>
	/// Loads the gun info.
	/// </summary>
	/// <param name='currentItem'>
	/// Current item.
	/// </param>
	protected void loadGunInfo(int currentItem){
		// The file number is the showcase's current item plus one.
		loadGunInfo(filenames[currentItem] + string.Empty + (StoreItemsReferences.instance.itemShowCases[currentItem].currentItem + 1)
					, statsSjson);
	}
	
	/// <summary>
	/// Loads the gun info equipped.
	/// </summary>
	/// <param name='currentItem'>
	/// Current item.
	/// </param>
	/// <param name='currentEquipped'>
	/// Current equipped.
	/// </param>
	protected void loadGunInfoEquipped(int currentItem, int currentEquipped){
		loadGunInfo(filenames[currentItem] + string.Empty + (currentEquipped + 1)
					, statsSjson);
	}

	/// <summary>
	/// Saves the gun info.
	/// save gun infor by different stats
	/// </summary>
	/// <param name='filename'>
	/// Filename.
	/// </param>
	/// <param name='attributename'>
	/// Attributename.
	/// </param>
	/// <param name='value'>
	/// Value.
	/// </param>
	/// <param name='currentSelection'>
	/// Current selection.
	/// </param>
	protected void saveGunInfo(string filename, string attributename, int value, int currentSelection){
		currentSaveString						= filename + attributename;

		// The new value reaches equippedWeaponValues only when the upgraded item is the one
		// selected in that category's grid. In either branch, the purchased values for the
		// selected item are then copied from the equipped row.
		if (filename.StartsWith ("B")) {

			if(returnUpgradingItemIndex (filename)
					== GlobalScript.selectionGridBowInt){

				GlobalScript.equippedWeaponValues[0, currentSelection] 	= value;
				
				GlobalScript.purchasedBowValues[GlobalScript.selectionGridBowInt][currentSelection] 			= GlobalScript.equippedWeaponValues[0, currentSelection];
			}else{
				GlobalScript.purchasedBowValues[GlobalScript.selectionGridBowInt][currentSelection] 			= GlobalScript.equippedWeaponValues[0, currentSelection];
			}
			
		}else if (filename.StartsWith ("Sp")) {

			if(returnUpgradingItemIndex (filename)
			   == GlobalScript.selectionGridSpearInt){
					
				GlobalScript.equippedWeaponValues[2, currentSelection] 	= value;
				GlobalScript.purchasedSpearValues[GlobalScript.selectionGridSpearInt][currentSelection] 				= GlobalScript.equippedWeaponValues[2, currentSelection];
			}else{
				GlobalScript.purchasedSpearValues[GlobalScript.selectionGridSpearInt][currentSelection] 				= GlobalScript.equippedWeaponValues[2, currentSelection];
			}
			
		}else if (filename.StartsWith ("Ca")) {

			if(returnUpgradingItemIndex (filename)
			   == GlobalScript.selectionGridCatapultInt){
				GlobalScript.equippedWeaponValues[3, currentSelection] 					= value;
				
				
				GlobalScript.purchasedCatValues[GlobalScript.selectionGridCatapultInt][currentSelection] 				= GlobalScript.equippedWeaponValues[3, currentSelection];
			}else{
				GlobalScript.purchasedCatValues[GlobalScript.selectionGridCatapultInt][currentSelection] 				= GlobalScript.equippedWeaponValues[3, currentSelection];
			}
			
		}else if (filename.StartsWith ("Ar")) {

			if(returnUpgradingItemIndex (filename)
			   == GlobalScript.selectionGridArmorInt){
				GlobalScript.equippedWeaponValues[1, currentSelection] 				= value;
				
				GlobalScript.purchasedArmorValues[GlobalScript.selectionGridArmorInt][currentSelection] 				= GlobalScript.equippedWeaponValues[1, currentSelection];
			}else{
				GlobalScript.purchasedArmorValues[GlobalScript.selectionGridArmorInt][currentSelection] 				= GlobalScript.equippedWeaponValues[1, currentSelection];
			}

		}else{
			if(returnUpgradingItemIndex (filename)
			   == GlobalScript.selectionGridSquadInt){
				GlobalScript.equippedWeaponValues[5, currentSelection] 				= value;
				
				GlobalScript.purchasedSquadValues[GlobalScript.selectionGridSquadInt][currentSelection] 				= GlobalScript.equippedWeaponValues[5, currentSelection];
			}else{
				GlobalScript.purchasedSquadValues[GlobalScript.selectionGridSquadInt][currentSelection] 				= GlobalScript.equippedWeaponValues[5, currentSelection];
			}
			
		}
		
		// Every save writes through GlobalScript.savedata. AppPrefsNew is not touched here.
		GlobalScript.savedata(false);
	}
	
	/// <summary>
	/// Gets the gun info.
	/// </summary>
	/// <returns>
	/// The gun info.
	/// </returns>
	/// <param name='filename'>
	/// Filename.
	/// </param>
	/// <param name='attributename'>
	/// Attributename.
	/// </param>
	/// <param name='defaultvalue'>
	/// Defaultvalue.
	/// </param>
	protected int getGunInfo(string filename, string attributename, int defaultvalue=0){
		return AppPrefsNew.GetInt(GlobalScript.playerId + filename + attributename, defaultvalue);
	}
	
	/// <summary>
	/// Saves the gun upgrade info.
	/// save gun info by index
	/// </summary>
	/// <param name='currentItem'>
	/// Current item.
	/// </param>
	/// <param name='currentSelection'>
	/// Current selection.
	/// </param>
	protected void saveGunUpgradeInfo(int currentItem, int currentSelection){
		saveGunInfo(filenames[currentItem] + string.Empty + (StoreItemsReferences.instance.itemShowCases[currentItem].currentItem + 1)
				,getShortName(statsSjson[currentSelection]) + "L"
				, itemUpgradeLevels[currentSelection]
				, currentSelection);
		// Reloads from the equipped row, so a value that saveGunInfo did not apply is dropped from
		// the local arrays.
		itemUpgradeLevels[currentSelection] = GlobalScript.equippedWeaponValues[currentItem == 4 ? 3 : currentItem, currentSelection];
		itemUpgradeLevelsSelected[currentSelection] = GlobalScript.equippedWeaponValues[currentItem == 4 ? 3 : currentItem, currentSelection];
	}
	
	/// <summary>
	/// Loads the gun ugrade info.
	/// </summary>
	/// <param name='currentItem'>
	/// Current item.
	/// </param>
	/// <param name='currentSelection'>
	/// Current selection.
	/// </param>
	protected void loadGunUgradeInfo(int currentItem, int currentSelection){
		itemUpgradeLevels[currentSelection]			= 
		GlobalScript.equippedWeaponValues[currentItem, currentSelection];
		
		itemUpgradeLevelsSelected[currentSelection]	= 
		
		GlobalScript.equippedWeaponValues[currentItem, currentSelection];
		
	}
	
	/// <summary>
	/// Saves the gun upgrade selected info.
	/// Does the same thing as saveGunUpgradeInfo
	/// </summary>
	/// <param name='currentItem'>
	/// Current item.
	/// </param>
	/// <param name='currentSelection'>
	/// Current selection.
	/// </param>
	protected void saveGunUpgradeSelectedInfo(int currentItem, int currentSelection){
		saveGunInfo(filenames[currentItem] + string.Empty + (StoreItemsReferences.instance.itemShowCases[currentItem].currentItem + 1)
				,getShortName(statsSjson[currentSelection]) + "LS"
				, itemUpgradeLevelsSelected[currentSelection]
				, currentSelection);
		
		itemUpgradeLevels[currentSelection] = GlobalScript.equippedWeaponValues[currentItem, currentSelection];
		itemUpgradeLevelsSelected[currentSelection] = GlobalScript.equippedWeaponValues[currentItem, currentSelection];

	}
	
	
	/// <summary>
	/// Saves the upgrade id.
	/// get upgrade id by index
	/// </summary>
	/// <param name='currentItem'>
	/// Current item.
	/// </param>
	/// <param name='currentSelection'>
	/// Current selection.
	/// </param>
	/// <param name='currentLevel'>
	/// Current level.
	/// </param>
	/// <param name='value'>
	/// Value.
	/// </param>
	protected void saveUpgradeId(int currentItem, int currentSelection, int currentLevel, int value){
		AppPrefsNew.SetInt(GlobalScript.playerId + filenames[currentItem] + string.Empty + (StoreItemsReferences.instance.itemShowCases[currentItem].currentItem + 1)
				+ getShortName(statsSjson[currentSelection]) + "LU" + currentLevel
				, value);
	}
	
	/// <summary>
	/// Gets the upgrade identifier.
	/// saves upgrade id by index and retrieves it by index
	/// </summary>
	/// <returns>
	/// The upgrade identifier.
	/// </returns>
	/// <param name='currentItem'>
	/// Current item.
	/// </param>
	/// <param name='currentSelection'>
	/// Current selection.
	/// </param>
	/// <param name='currentLevel'>
	/// Current level.
	/// </param>
	protected int getUpgradeId(int currentItem, int currentSelection, int currentLevel){
		// -1 means no id has been stored for this stat and level.
		return getGunInfo(filenames[currentItem] + string.Empty + (StoreItemsReferences.instance.itemShowCases[currentItem].currentItem + 1)
				,getShortName (statsSjson[currentSelection]) + "LU" + currentLevel, -1);
		
		
	}
	/// <summary>
	/// Here the level is a suffix string, e.g. "S" reads the key ending "FPLS".
	/// </summary>
	protected int getUpgradeId(int currentItem, int currentSelection, string currentLevel){

		return getGunInfo(filenames[currentItem] + string.Empty + (StoreItemsReferences.instance.itemShowCases[currentItem].currentItem + 1)
						  ,getShortName (statsSjson[currentSelection]) +  "L" + currentLevel , -1);
					
	}
	
	protected string getPropertyString(int currentItem, int currentSelection){
		// Example: bow showcase item 3, stat 0 gives "B3FPL".
		return filenames[currentItem] + string.Empty + (StoreItemsReferences.instance.itemShowCases[currentItem].currentItem + 1) + getShortName(statsSjson[currentSelection]) + "L";
	}
		
	/// <summary>
	/// Sets the item purchased.
	/// </summary>
	/// <param name='currentItem'>
	/// Current item.
	/// </param>
	/// <param name='status'>
	/// Status.
	/// </param>
	protected void setItemPurchased(int currentItem, bool status){
		// Updates this instance's flag before the shared prefs and global arrays are written.
		isItemPurchased = status;
		setItemPurchased(
			filenames[currentItem] + string.Empty + (StoreItemsReferences.instance.itemShowCases[currentItem].currentItem + 1),
			status, currentItem, StoreItemsReferences.instance.itemShowCases[currentItem].currentItem);
	}

	/// <summary>
	/// Sets the item purchased.
	/// </summary>
	/// <param name='filename'>
	/// Filename.
	/// </param>
	/// <param name='status'>
	/// Status.
	/// </param>
	public static void setItemPurchased(string filename, bool status){
		AppPrefsNew.SetInt(GlobalScript.playerId + filename + "p"
			,status?1:0);
	}
	
	/// <summary>
	/// Sets the item purchased.
	/// </summary>
	/// <param name='filename'>
	/// Filename.
	/// </param>
	/// <param name='status'>
	/// Status.
	/// </param>
	public static void setItemPurchased(string filename, bool status, int weapon, int weaponIndex){
		AppPrefsNew.SetInt(GlobalScript.playerId + filename + "p"
			,status?1:0);
		// The "iUL" flag is always written as 1, whatever status is.
		AppPrefsNew.SetInt(GlobalScript.playerId + filename + "iUL"
			,1);
		Debug.Log("You have purchased: "+currentItem+"'s index: "+weaponIndex);
		// This checks the static currentItem, not the weapon parameter. Category 5 (squad) uses
		// row 4 of purchasedWeaponValues and sets nwp to 5. Other categories use their own row and
		// set nwp to the category plus one.
		if (currentItem == 5) {

			GlobalScript.purchasedWeaponValues[currentItem - 1][weaponIndex] = status?1:0;
			// The second write leaves 2 in the slot, so the status-based value above does not
			// remain.
			GlobalScript.purchasedWeaponValues[currentItem - 1][weaponIndex] = 2;
			GlobalScript.nwp = currentItem;

			Debug.Log (">> NWP: " + GlobalScript.nwp);

		}else{

			GlobalScript.purchasedWeaponValues[currentItem][weaponIndex] = status?1:0;
			GlobalScript.purchasedWeaponValues[currentItem][weaponIndex] = 2;
			GlobalScript.nwp = currentItem + 1;

			Debug.Log (">> NWP: " + GlobalScript.nwp);
			
		}
	}
	
	/// <summary>
	/// Gets the item info from data string.
	/// this is more like hardcoding method
	/// hopefully i wont have to chang it
	/// </summary>
	/// <returns>
	/// The item info from data string.
	/// </returns>
	/// <param name='datastring'>
	/// Datastring.
	/// </param>
	/// <param name='upgradinglevel'>
	/// Upgradinglevel.
	/// </param>
	public static Hashtable getItemInfoFromDataString(string datastring, int upgradinglevel = -1){
		Hashtable retval	= new Hashtable();
		// The last character of the data string is dropped, and then a two-character stat code is
		// stripped from the end. "Ar3FPL" becomes "Ar3FP" and then "Ar3".
		string temp			= datastring.Substring(0,datastring.Length-1);
		int weapon			= -1;
		
		for(int i=0; i<filenames.Length; i++){
			if(temp.StartsWith(filenames[i])){
				weapon = i;
				break;
			}
		}
		
		int upgradetype		= -1;
		
		for(int i=0; i<statsSjson.Length; i++){
			if(temp.EndsWith(getShortName(statsSjson[i]))){
				upgradetype 			= i;
				temp					= temp.Substring(0, temp.Length-2);
				// For the bow, stat 2 is labelled "Quiver Size". The other weapons use the statsM
				// label, "Accuracy".
				if((temp.StartsWith("B")) &&(i == 2))
					retval.Add("upgradetext", "Quiver Size");
				else
					retval.Add("upgradetext", statsM[i]);
				retval.Add("upgradejson", statsSjson[i]);
				break;
			}
		}
		
		// If either the weapon prefix or the stat code is not found, the result holds only
		// "Error".
		if(weapon < 0 || upgradetype < 0){
			retval.Add("Error", "Error");
			return retval;
		}
		
		retval.Add("itemtype"	, weapon);
		retval.Add("upgradetype", upgradetype);
		
		string	itemname		= temp;
		// Loads straight from Resources/TextFiles, not through Constant.GetTextAsset.
		TextAsset f				= Resources.Load("TextFiles/" + itemname, typeof(TextAsset)) as TextAsset;
		retval.Add("weaponNum"	, returnUpgradingItemIndex (itemname));

		string textasset	= f.text;
		
		Hashtable tasset	= MiniJsonExtensions.hashtableFromJson(textasset);
		retval.Add("name"	, tasset["name"]);
		
		// Gems are added only when a level is given. The level indexes that stat's per-level list.
		if(upgradinglevel > -1){
			ArrayList upgradedetails	= (ArrayList)tasset[retval["upgradejson"].ToString()];
			retval.Add("gems"				, ((Hashtable)upgradedetails[upgradinglevel])["gems"]);
		}
		
		return retval;
	}
	
	
	/// <summary>
	/// Gets the name of the item.
	/// </summary>
	/// <returns>
	/// The item name.
	/// </returns>
	/// <param name='stat'>
	/// Stat.
	/// </param>
	public string getItemName(int stat){
		// Squad uses its own labels. Categories above 1 (spear, catapult) use "ACCURACY". Bow and
		// armor use "QUIVER SIZE".
		if(currentItem == 5)return statsSquadName[stat];
		return currentItem>1?statsSNameSpear[stat]:statsSName[stat];
	}
	
	
	/// <summary>
	/// Returns the upgrading item index.(hardcoded)
	/// </summary>
	/// <returns>
	/// The upgrading item index.
	/// </returns>
	/// <param name='data'>
	/// Data.
	/// </param>
	private static int returnUpgradingItemIndex(string data){
		string temp 		= data;
		int returneditem 	= -1;
		// Reads the 1-based number after the prefix and returns it 0-based, e.g. "B10" gives 9 and
		// "Sp3" gives 2. B, Ar and Sq take one or two digits, chosen by length. Sp and Ca take
		// only one digit. An unknown prefix returns -2.
		if(temp.StartsWith("B")){
			if(temp.Length == 2)
				returneditem = int.Parse(temp.Substring(1,1));
			else
				returneditem = int.Parse(temp.Substring(1,2));
		}else if(temp.StartsWith("Sp")){
			returneditem = int.Parse (temp.Substring(2,1));
		}else if(temp.StartsWith("Ca")){
			returneditem = int.Parse (temp.Substring(2,1));
		}else if(temp.StartsWith("Ar")){
			if(temp.Length == 3)
				returneditem = int.Parse (temp.Substring(2,1));
			else
				returneditem = int.Parse (temp.Substring(2,2));
		}else if(temp.StartsWith("Sq")){
			if(temp.Length == 3)
				returneditem = int.Parse (temp.Substring(2,1));
			else
				returneditem = int.Parse (temp.Substring(2,2));
		}
		Debug.Log (">returning itemIndex: " + (returneditem - 1));
		return returneditem-1;
	}
}
