/*
 * Loads an equipment configuration string from an Android plugin into three UI dropdowns and
 * writes the dropdown selections back to the plugin. Start binds to the current Unity activity and
 * the plugin's singleton, passes the activity to the plugin, and then runs the same load path that
 * regaining focus does. jsonEncode and jsonDecode read and write a flat array of single-key
 * objects whose values are strings. When the Android classes cannot be created, for example on a
 * PC, pluginObject stays null, loading resets the dropdowns to defaults and saving only logs.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[System.Serializable]
public class CameraMain : MonoBehaviour
{
	/// <summary>
	/// Null when the plugin class could not be created; that null chooses the default-dropdown
	/// branch in OnApplicationFocus and skips writing in OnSaveChanges.
	/// </summary>
	public AndroidJavaObject pluginObject;
	public AndroidJavaClass activityClass;
	public AndroidJavaObject activityContext;
	public AndroidJavaClass pluginClass;
	
	/// <summary>
	/// The constructor sets these to the powers of two 1 through 256, so any one of them can be
	/// ORed with a navigator value into equipmentType.
	/// </summary>
	public int RENRERA_TYPE_NONE;
    public int RENRERA_TYPE_MAGNET;
    public int RENRERA_TYPE_ALPHA;
    public int RENRERA_TYPE_BT;
    public int RENRERA_TYPE_LIGHTSABER_BLUE;
    public int RENRERA_TYPE_LIGHTSABER_RED;
    public int RENRERA_TYPE_MOUSE;
    public int RENRERA_TYPE_APPBLASTER;
    public int RENRERA_TYPE_GAMEPAD;

    /// <summary>
    /// NONE is 4096, which is above every RENRERA value, so 4096 | 4 (ALPHA) gives 4100.
    /// </summary>
    public int NAVIGATOR_TYPE_NONE;
    public int NAVIGATOR_TYPE_RVRSIMPLE;
    public int NAVIGATOR_TYPE_RVRFULL;
    public int NAVIGATOR_TYPE_LIGHTSABER_GREEN;
    public int NAVIGATOR_TYPE_BAOFENG;
    public int NAVIGATOR_TYPE_ABSHUTTER;
    public int NAVIGATOR_TYPE_HANDSFREE;
    public int NAVIGATOR_TYPE_GAMEPAD;
	
	public CameraMain()
	{ 	
		RENRERA_TYPE_NONE = 1;
        RENRERA_TYPE_MAGNET = 2;
        RENRERA_TYPE_ALPHA = 4;
        RENRERA_TYPE_BT = 8;
        RENRERA_TYPE_LIGHTSABER_BLUE = 16;
        RENRERA_TYPE_LIGHTSABER_RED = 32;
        RENRERA_TYPE_MOUSE = 64;
        RENRERA_TYPE_APPBLASTER = 128;
        RENRERA_TYPE_GAMEPAD = 256;

        NAVIGATOR_TYPE_NONE = 4096;
        NAVIGATOR_TYPE_RVRSIMPLE = 8192;
        NAVIGATOR_TYPE_RVRFULL = 16384;
        NAVIGATOR_TYPE_LIGHTSABER_GREEN = 32786;
        NAVIGATOR_TYPE_BAOFENG = 65572;
        NAVIGATOR_TYPE_ABSHUTTER = 131144;
        NAVIGATOR_TYPE_HANDSFREE = 262288;
        NAVIGATOR_TYPE_GAMEPAD = 524576;
	}
	
 	/// <summary>
 	/// Writes each entry as its own object and quotes the value after string conversion, so
 	/// {primaryIndex: 3} becomes [{"primaryIndex":"3"}]. Entries come out in Hashtable enumeration
 	/// order, and an empty table gives "[]".
 	/// </summary>
 	public virtual string jsonEncode(Hashtable H)
 	{
 		string s = "[";
 		bool first = true;
 		
 		foreach (DictionaryEntry entry in H)
 		{
 		  // Puts a comma before every entry except the first.
 		  if(!first){s += ",";}
 		  s += "{\"" + entry.Key + "\":\"" + entry.Value + "\"}";
 		  first = false;
 		}
 		
 		s += "]";
 		
 		return s;
 	}

	/// <summary>
	/// Splits on commas, strips all brackets and quotes, then splits each piece on colons, so
	/// {"a":"1"} yields a =&gt; "1". Values stay strings, a repeated key keeps its last value, and
	/// empty input returns an empty table, never null.
	/// </summary>
	public virtual Hashtable jsonDecode(string s)
	{
		Hashtable H = new Hashtable();
 		string[] arr = s.Split(',');
 
 		for(int i=0;i<arr.Length;i++)                        //Loop to read entire Json string
 		{
 		 string entry = arr[i];
 		 entry = entry.Replace("{", string.Empty);           //Remove brackets
 		 entry = entry.Replace("[", string.Empty);
 		 entry = entry.Replace("]", string.Empty);
 		 entry = entry.Replace("}", string.Empty);
 		 entry = entry.Replace("\"", string.Empty);          //Remove quotes

 		 string[] keyval = entry.Split(':');                 //Split key and value

 		 // Pieces without a colon are skipped, and only the first two parts of a split are used.
 		 if(keyval.Length>1) { H[keyval[0]] = keyval[1]; }
 		}
	
 		return H;
 	}
	
	public virtual void Start()
	{
		// Decodes a fixed sample and logs each pair; the table is not used afterwards.
		Hashtable h = jsonDecode("[{\"secondaryType\":\"4096\"},{\"primaryName\":\"None (touchscreen)\"},{\"highPriority\":\"1\"},{\"secondaryIndex\":\"0\"},{\"primaryIndex\":\"0\"},{\"secondaryName\":\"None\"},{\"primaryType\":\"1\"}]");
		
		foreach(DictionaryEntry entry in h) {
		 
		 Debug.Log(entry.Key + " " + entry.Value);
		 
		}
		
		// Off Android these constructors throw, and the swallowed exception leaves the fields
		// null.
		try
		{
			activityClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			activityContext = activityClass.GetStatic<AndroidJavaObject>("currentActivity");
		}
		catch (System.Exception) //for pc testing
		{
		}
		
		try
		{
			pluginClass = new AndroidJavaClass("co.renrera.renreraplugin.Plugin");
		}
		catch (System.Exception)
		{
		}
		
		// activityContext can still be null here if the first try block failed.
		if(pluginClass != null)
		{
			pluginObject = pluginClass.CallStatic<AndroidJavaObject>("instance");
		
				pluginObject.Call("setContext", activityContext);
		}
			
		OnApplicationFocus(true);
	}
	

	
	/// <summary>
	/// Unity calls this on focus gain and loss; losing focus does nothing. With the plugin present,
	/// the raw config is shown in DebugText, then decoded into the dropdowns.
	/// </summary>
	public virtual void OnApplicationFocus(bool focusStatus)
	{
        if(focusStatus && pluginObject != null)
        {
        	string settings = pluginObject.Call<string>("loadConfig");
        	GameObject.Find("DebugText").GetComponent<Text>().text = settings;
			
			Hashtable jsonSettings = jsonDecode(settings);
			
			if(jsonSettings != null)
			{
				// A missing key reads as null, which is false, so that dropdown is left unchanged.
				if(RuntimeServices.ToBool(jsonSettings["primaryIndex"]))
				{ 
					int intPI = UnityBuiltins.parseInt(jsonSettings["primaryIndex"] as string);
					
					GameObject.Find("DropdownPrimary").GetComponent<Dropdown>().value = intPI; 
				}
	
				if(RuntimeServices.ToBool(jsonSettings["secondaryIndex"]))
				{ 
					int intSI = UnityBuiltins.parseInt(jsonSettings["secondaryIndex"] as string);
					GameObject.Find("DropdownSecondary").GetComponent<Dropdown>().value = intSI;
				}
			
				// Priority falls back to 1 when the key is absent.
				if(RuntimeServices.ToBool(jsonSettings["highPriority"])) { GameObject.Find("DropdownPriority").GetComponent<Dropdown>().value = UnityBuiltins.parseInt(jsonSettings["highPriority"] as string); }
				else{GameObject.Find("DropdownPriority").GetComponent<Dropdown>().value = 1;}
			}
        }
        else if(focusStatus)
		{
			GameObject.Find("DropdownPrimary").GetComponent<Dropdown>().value = 0;
	        GameObject.Find("DropdownSecondary").GetComponent<Dropdown>().value = 0;
			GameObject.Find("DropdownPriority").GetComponent<Dropdown>().value = 1;
		}
	}
	
	/// <summary>
	/// Index 0, or any index above 5, keeps NONE (1). For example, index 3 gives BT, 8, and
	/// equipmentType = 8 | 4096 = 4104.
	/// </summary>
	public virtual void OnSaveChanges()
	{	
		Hashtable jsonObj = new Hashtable();
		
		int primaryIndex = GameObject.Find("DropdownPrimary").GetComponent<Dropdown>().value;
		int primaryType = RENRERA_TYPE_NONE;
		
		//primaryIndex
		if(primaryIndex == 1){primaryType = RENRERA_TYPE_ALPHA;}
		else if(primaryIndex == 2){primaryType = RENRERA_TYPE_LIGHTSABER_RED;}
		else if(primaryIndex == 3){primaryType = RENRERA_TYPE_BT;}
		else if(primaryIndex == 4){primaryType = RENRERA_TYPE_LIGHTSABER_BLUE;}
		else if(primaryIndex == 5){primaryType = RENRERA_TYPE_LIGHTSABER_RED;}
		
		jsonObj["primaryIndex"] = primaryIndex;
		jsonObj["primaryName"] = GameObject.Find("DropdownPrimary").GetComponent<Dropdown>().captionText.text;
		// Stored as 0; the secondary dropdown supplies only its caption.
		jsonObj["secondaryIndex"] = 0;
		jsonObj["secondaryName"] = GameObject.Find("DropdownSecondary").GetComponent<Dropdown>().captionText.text;
		jsonObj["highPriority"] = GameObject.Find("DropdownPriority").GetComponent<Dropdown>().value;
		jsonObj["equipmentType"] = (primaryType | NAVIGATOR_TYPE_NONE);
		
        string encJson = jsonEncode(jsonObj);
        Debug.Log("wc " + encJson);
        GameObject.Find("DebugText").GetComponent<Text>().text = "wc " + encJson;

		// writeConfig runs before reloadConfig so that the reload picks up the string just
		// written.
		if(pluginObject != null)
		{
        	pluginObject.Call("writeConfig", encJson);
        	pluginObject.Call("reloadConfig");
		}
	}
	
	public virtual void Update()
	{
	}
	
	public virtual void Main(){	
	}
}
