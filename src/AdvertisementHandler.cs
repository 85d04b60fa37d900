/*
 * Loads ad-display settings from XML into an array of events, each holding weighted ad types, plus
 * an ordered list of fallback ad types. GetInstance creates the single handler. Its constructor
 * reads the settings file from persistent storage; failing that, it reads the copy under the
 * assets Scripts folder and saves it to storage; failing that, it writes a built-in XML string to
 * storage. LoadAdsSettingsFromXMLDocument rebuilds AdEvents and FailureStack from a parsed
 * document. The LoadAdvertisementSettingsOnline coroutine can later replace both the settings and
 * the stored file from the server.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Xml;
using System.IO;
using System;
[Serializable]
public class AdvertisementHandler
{

		/// <summary>
		/// Set only by GetInstance; the constructor is private, so this is the one handler callers
		/// share.
		/// </summary>
		static AdvertisementHandler instance;

		/// <summary>
		/// Assigned first in the constructor, because the storage file path is built from it and is
		/// used within the same constructor.
		/// </summary>
		public string PersistanceStoragePath;

		/// <summary>
		/// MyAdvertisements Settings Describing What Ad Needs To Be Shown At Which Event
		/// </summary>
		public AdvertisementEvent[] AdEvents;

		/// <summary>
		/// MyAdvertisements To Be Shown During Failure Of Showing Some Other Ad
		/// </summary>
		public AdvertisementType[] FailureStack;

		private AdvertisementHandler(){
			Debug.Log("Advertisement Handler Constructor");
			PersistanceStoragePath = Application.persistentDataPath;
			
			XmlDocument xml = new XmlDocument(); 
			try{
				// First source: the copy saved in persistent storage by an earlier run or an
				// earlier online load.
				string filePath = GetAdSettingsPersistanceSotorageLocalFilePath();
				Debug.Log("Trying to Read Persistance Storage "+filePath);
				xml.Load(filePath);
				Debug.Log("Read File Done");
			}
			catch(Exception e){
				// Any exception from the storage load lands here, whether the file is missing or
				// its XML does not parse.
				Debug.LogError("No File Found At Persistance Storage... Trying To Save Assets File To Storage");
				try{
					string filePath = GetAdSettingsAssetsFilePath();
					Debug.Log("Trying to Read "+filePath);
					xml.Load(filePath);
					string pstorg = GetAdSettingsPersistanceSotorageLocalFilePath();
					// The assets copy is saved to storage so the next constructor run finds it at
					// the first step.
					xml.Save(pstorg);
					Debug.Log("Read File Done");
				}
				catch(Exception f){
					Debug.LogError("No File Found At Assets As Well... Trying To Save Hard Coded XML To Storage");
					string filedata = GetFileXMLData();
					// The built-in data is written to storage before it is parsed, so the next run
					// reads it from the first source.
					ReplaceLocalXMLFileWithFileData(filedata);
					xml.LoadXml(filedata);
				}
			}
			// Whichever of the three sources succeeded, its document is parsed here into events
			// and the failure stack.
			LoadAdsSettingsFromXMLDocument(xml);
			Debug.Log("Offline File With Data is :( Still Working");
			Debug.Log("Loading Of All Files Done");
		}

		#region DEBUG

		/// <summary>
		/// This Just Shows All Ads One After Other Just For Debug Purposes
		/// </summary>
		public void ShowAllAds(){
			// Asks each event, in array order, for a random pick.
			for(int i=0;i<AdEvents.Length;i++){
				AdEvents[i].GetRandomAdTypeShownThisTime();
			}
		}

		#endregion



		/// <summary>
		/// Returns Ad Type That Should Be Shown At the Passed Event
		/// </summary>
		/// <returns>The ad type to show at ad event.</returns>
		/// <param name="type">Type.</param>
		public AdvertisementType GetAdTypeToShowAtAdEvent(AdvertisementEventType type){
			Debug.Log ("Get Ad Type " + type.ToString ());
			// Lookup gives the first event with this type, or null when none was loaded.
			AdvertisementEvent ev = GetAdvertisementEventWithType (type);
			if (ev != null) {
					return ev.GetRandomAdTypeShownThisTime ();
			}
			else{
					Debug.Log("No Ad Event With Type "+type.ToString() + " Added. Please Ad One(If Required)");
			}
			// NONE is returned both for an event type missing from the settings and for an
			// unloaded handler state reached here.
			return AdvertisementType.NONE;
		}

		/// <summary>
		/// Returns MyAdvertisements Event With Given Type
		/// </summary>
		/// <returns>The advertisement event with type.</returns>
		/// <param name="type">Type.</param>
		public AdvertisementEvent GetAdvertisementEventWithType(AdvertisementEventType type){
			// Linear scan, first match wins; two Advertisement elements whose unknown names both
			// map to Default leave the second one unreachable.
			for(int i=0;i<AdEvents.Length;i++){
				if(AdEvents[i].DefinedName == type){
					return AdEvents[i];					
				}
			}
			return null;
		}

		/// <summary>
		/// Gets the advertisement type node count in nodes.
		/// </summary>
		/// <returns>The advertisement type node count in nodes.</returns>
		/// <param name="AdvertisementTypeNodeList">Advertisement type node list.</param>
		public int GetAdvertisementTypeNodesCountInNodes(XmlNodeList AdvertisementTypeNodeList){
			// Counts direct children named AdvertisementType only, matching the filter used when
			// filling; children SkipCount, AdvertisementType, AdvertisementType give 2, sizing the
			// array exactly.
			int k=0;
			for(int j=0;j<AdvertisementTypeNodeList.Count;j++){
				
				XmlNode xnn = AdvertisementTypeNodeList[j];
				Debug.Log("1"+xnn.Name);
				if(xnn.Name=="AdvertisementType"){
					k++;
				}
			}
			return k;
		}

	/// <summary>
	/// Replaces AdEvents and FailureStack wholesale; GetElementsByTagName finds matching elements
	/// at any depth in the document.
	/// </summary>
	public void LoadAdsSettingsFromXMLDocument(XmlDocument newXml){

		//Read Ads Settings From Document
		
		XmlNodeList Advertisements = newXml.GetElementsByTagName ("Advertisement");
		AdEvents = new AdvertisementEvent[Advertisements.Count];
		
		for (int i=0;i<Advertisements.Count;i++) {
			AdEvents [i] = new AdvertisementEvent ();
			XmlNode Ad = Advertisements [i];
			XmlElement AdElement = Ad as XmlElement;
			// Each Advertisement element needs a Name attribute; without one GetAttributeNode
			// returns null and reading InnerXml throws, ending the whole load.
			XmlAttribute AdName = AdElement.GetAttributeNode ("Name");
			string AttributeName = AdName.InnerXml;
			
			XmlNodeList AdvertisementTypeNodeList = AdElement.ChildNodes;
			AdEvents [i].Advertisements = new AdvertisementInfo[GetAdvertisementTypeNodesCountInNodes(AdvertisementTypeNodeList)];
			
			AdEvents [i].RawName = AttributeName;
			// Maps the raw name case-insensitively to an event type, with Default for names no
			// type matches.
			AdEvents [i].DefinedName = GetAdEventType (AttributeName);
			
			// SkipCount is optional: a missing element makes the indexer return null and a
			// non-numeric value fails Int32.Parse; both are caught, and the field keeps the value
			// a new AdvertisementEvent gives it, as for GameFail in the built-in XML.
			try {
				string skipCount = AdElement ["SkipCount"].InnerText;
				AdEvents [i].SkipCount = Int32.Parse (skipCount);
			} 
			catch (Exception s) {
				Debug.Log (s.ToString ());
			}

			Debug.Log("I Am Event Of Name "+AttributeName+" Skip Count "+AdEvents[i].SkipCount);
			
			// k advances only on AdvertisementType children, so entries pack into the array
			// without gaps.
			int k=0;
			for (int j=0;j<AdvertisementTypeNodeList.Count;j++) {
				
				XmlNode xnn = AdvertisementTypeNodeList [j];
				
				XmlElement xne = xnn as XmlElement;
				
				if (xnn.Name == "AdvertisementType") {
					AdEvents [i].Advertisements [k] = new AdvertisementInfo ();
					XmlAttribute nameAttribute = xne.GetAttributeNode ("Name");
					string adTypeName = nameAttribute.InnerXml;
					// Unlike SkipCount, a missing or non-numeric Percentage is not caught here and
					// ends the whole load with an exception.
					string percentage = xne ["Percentage"].InnerText;
					AdvertisementType t = GetAdType (adTypeName);
					
					AdEvents [i].Advertisements [k].Type = t;
					AdEvents [i].Advertisements [k].RawType = adTypeName;
					AdEvents [i].Advertisements [k].Percentage = Int32.Parse (percentage);
					k++;
				}
			}
			
		}


		// All FailureStack elements in the document are gathered, wherever they sit.
		XmlNodeList failureStack = newXml.GetElementsByTagName ("FailureStack");
		
		int totalFailureStacks = 0;
		for (int i=0;i<failureStack.Count;i++) {
			XmlNode Ad = failureStack [i];
			XmlElement element = Ad as XmlElement;
			XmlNodeList stack = element.ChildNodes;
			// Counts every child node, not only AdvertisementType elements, so the array can be
			// longer than the entries written; unwritten slots keep the default AdvertisementType
			// value.
			totalFailureStacks+=stack.Count;

		}
		
		// With no FailureStack children anywhere, a fixed five-entry order is used instead.
		if (totalFailureStacks == 0) {
			FailureStack = new AdvertisementType[5];
			FailureStack [0] = AdvertisementType.Vungle;
			FailureStack [1] = AdvertisementType.UnityAd;
			FailureStack [2] = AdvertisementType.AppLovin;
			FailureStack [3] = AdvertisementType.AdColony;
			FailureStack [4] = AdvertisementType.Admob;
		} else {
			Debug.Log ("Reading Failure Stack From Online File");


			FailureStack = new AdvertisementType[totalFailureStacks];

			// mainJ runs across all stacks, concatenating them in document order; stacks of 2 and
			// 1 types fill indexes 0, 1 and 2.
			int mainJ = 0;
			for(int i=0;i<failureStack.Count;i++){
				XmlNode Ad = failureStack [i];
				XmlElement element = Ad as XmlElement;

				XmlNodeList stack = element.ChildNodes;
				for(int j=0;j<stack.Count;j++){

					XmlNode xnn = stack[j];
					
					XmlElement xne = xnn as XmlElement;
					
					if (xnn.Name == "AdvertisementType") {
						XmlAttribute nameAttribute = xne.GetAttributeNode ("Name");
						string adTypeName = nameAttribute.InnerXml;
						
						AdvertisementType t = GetAdType (adTypeName);
						
						FailureStack[mainJ] = t;
						mainJ++;
					}
				}
			}
		}


		// Each event refreshes its random ranges only after all its entries and percentages are
		// set.
		for (int x=0;x<AdEvents.Length;x++) {
			AdEvents[x].RefreshAdvertisementRandomRangeLimits();
		}
		
		
		
		Debug.Log ("Failure Stack Will Be");
		for (int x=0;x<FailureStack.Length;x++) {
			Debug.Log(FailureStack[x].ToString());
		}
		
	}

	public string GetAdSettingsAssetsFilePath(){
		// Resolves to the game's data folder, then Scripts, then the bundle identifier plus
		// ".xml".
		return Application.dataPath+"/Scripts/"+AdInitializer.GetbundleIdentifier()+".xml";
	}

	public string GetAdSettingsPersistanceSotorageLocalFilePath(){
		// Same file name as the assets copy, but placed under the persistent storage path.
		return PersistanceStoragePath+"/"+AdInitializer.GetbundleIdentifier()+".xml";
	}

	public string GetFileXMLData(){
		#region XML
		// Built-in settings with four Advertisement events and no FailureStack, so loading them
		// falls back to the fixed five-entry failure order; only the first event sets a SkipCount,
		// of 0.
		string data = "<KenoNumbers_SERVER><Advertisement Name=\"GameComplete\" ><SkipCount>0</SkipCount><AdvertisementType Name=\"UnityAd\" ><Percentage>50</Percentage></AdvertisementType><AdvertisementType Name=\"Admob\" ><Percentage>50</Percentage></AdvertisementType></Advertisement><Advertisement Name=\"GameFail\" ><AdvertisementType Name=\"UnityAd\" ><Percentage>50</Percentage></AdvertisementType><AdvertisementType Name=\"Admob\" ><Percentage>50</Percentage></AdvertisementType></Advertisement><Advertisement Name=\"PlayButtonPress\" ><AdvertisementType Name=\"Chartboost\" ><Percentage>100</Percentage></AdvertisementType></Advertisement><Advertisement Name=\"GameplayHome\" ><AdvertisementType Name=\"UnityAd\" ><Percentage>50</Percentage></AdvertisementType><AdvertisementType Name=\"Admob\" ><Percentage>50</Percentage></AdvertisementType></Advertisement></KenoNumbers_SERVER>";
		#endregion
		
		return data;
	}

	/// <summary>
	/// Deletes All Data And Rewrites Given Data To File
	/// Creates a New File In All Cases
	/// </summary>
	/// <param name="serverdata">Server data.</param>
	public void ReplaceLocalXMLFileWithFileData(string serverdata){
		Debug.Log ("File write Start");

		string file = GetAdSettingsPersistanceSotorageLocalFilePath();
		StreamWriter writer;
		FileInfo t = new FileInfo (file);
		
		// Both branches end with a freshly created, empty text file, so the old contents never
		// survive.
		if (!t.Exists) {
			writer = t.CreateText ();
		} else {
			t.Delete();
			writer = t.CreateText();
		}
		
		writer.Write (serverdata);
		writer.Close();
		
		Debug.Log ("File written.");
	}


	/// <summary>
	/// The string is written to storage only after it parses and loads, so data that makes LoadXml
	/// or the load throw never replaces the stored copy.
	/// </summary>
	public void ReadFileFromXMLData(string data){
		XmlDocument xml = new XmlDocument();
		xml.LoadXml(data);
		LoadAdsSettingsFromXMLDocument(xml);
		ReplaceLocalXMLFileWithFileData(data);
	}


	/// <summary>
	/// Known names are matched after lower-casing; any other name is compared case-insensitively
	/// with every enum member's name, so "GAMEPAUSE" gives GamePause, and a name no member matches
	/// gives Default.
	/// </summary>
	private AdvertisementEventType GetAdEventType(string AdEventName){
		string str = AdEventName.ToLower ();

		AdvertisementEventType toreturn = AdvertisementEventType.Default;

		switch (str) {
				case "gamestart":
						toreturn = AdvertisementEventType.GameStart;
						break;
				case "playbuttonpress":
						toreturn = AdvertisementEventType.PlayButtonPress;
						break;
				case "selectionscene":
						toreturn = AdvertisementEventType.SelectionScene;
						break;
				case "gameplaystart":
						toreturn = AdvertisementEventType.GameplayStart;
						break;
				case "gamepause":
						toreturn = AdvertisementEventType.GamePause;
						break;
				case "gamecomplete":
						toreturn = AdvertisementEventType.GameComplete;
						break;
				case "gamefail":
						toreturn= AdvertisementEventType.GameFail;
						break;
				case "gameplayhome":
						toreturn=AdvertisementEventType.GameplayHome;
						break;
				case "mainmenuexitdialogue":
						toreturn=AdvertisementEventType.MainMenuExitDialogue;
						break;
				case "gameplayexitdialogue":
						toreturn=AdvertisementEventType.GameplayExitDialogue;
						break;
		default:
			// Any other event is matched by its own name.
			foreach(AdvertisementEventType t in Enum.GetValues(typeof(AdvertisementEventType))){
				if(t.ToString().ToLower()==str){
					toreturn=t;
				}
			}
			break;
				
		}
		
		
		return toreturn;
	}

	/// <summary>
	/// Lower-cased names map to ad types, and "none" gives NONE; any unrecognised name, such as
	/// "Foo", gives Admob rather than NONE.
	/// </summary>
	private AdvertisementType GetAdType(string AdName){
		string str = AdName.ToLower ();
		AdvertisementType toreturn = AdvertisementType.NONE;
		
		switch (str) {
				case "admob":
						toreturn = AdvertisementType.Admob;
						break;
				case "chartboost":
						toreturn = AdvertisementType.Chartboost;
						break;
				case "unityad":
						toreturn = AdvertisementType.UnityAd;
						break;
				case "applovin":
						toreturn = AdvertisementType.AppLovin;
						break;
				case "adcolony":
						toreturn = AdvertisementType.AdColony;
						break;
				case "vungle":
						toreturn = AdvertisementType.Vungle;
						break;
				case "none":
						toreturn = AdvertisementType.NONE;
						break;
		default:
			toreturn=AdvertisementType.Admob;
			break;
				
				
				
		}
		
		return toreturn;
	}
	
	/// <summary>
	/// The server folder that holds the online ads settings files.
	/// </summary>
	public static string AdSettingsServerURL = "http://obnetro.co.uk/advertisement_settings/";

	/// <summary>
	/// /////Loads Ads Settings From Online Url
	/// Need To Create Settings File With Name As Bundle Identifier And Placed OnlineServer
	/// If File With Bundle Identifier Is Not Found On Server It Tries To Search Default_{Brand} File
	/// </summary>
	/// <returns>The advertisement settings online.</returns>
	public IEnumerator LoadAdvertisementSettingsOnline(){
		
		Debug.Log ("Requesting For Online File");
		// First request: the server folder plus the bundle identifier plus ".xml".
		string fileURL = AdSettingsServerURL+AdInitializer.GetbundleIdentifier()+".xml";
		
		WWW www = new WWW (fileURL);
		// Suspends the coroutine until the request completes.
		yield return www;
		
		// A null error means the download succeeded.
		if (www.error == null) {
			
			Debug.Log(www.data);
			// Reloads the settings and then overwrites the stored file with the downloaded text.
			ReadFileFromXMLData(www.data);
			
			
		} else {
			string brand = AdInitializer.ApplicationUploadBrand.ToString();
			
			// Fallback file name: "Default_" followed by the upload brand's name.
			string UrlNext = AdSettingsServerURL+"Default_"+brand+".xml"; 
			Debug.Log("No Ads File With Package Name Found  Trying To Read Default XML File With Path "+UrlNext);
			
			WWW www2 = new WWW (UrlNext);
			yield return www2;
			if(www2.error==null){
				Debug.Log(www2.data);
				
				ReadFileFromXMLData(www2.data);
			}
			else{
				// When both requests fail, the settings already loaded stay in place.
				Debug.LogError("Error Retrieving Server Ads File");
			}
		}
	}
		
	/// <summary>
	/// Use This Method To Get Instance Of Advertisement Handler
	/// Returns Single Instance Of Class
	/// </summary>
	/// <returns>The instance.</returns>
	public static AdvertisementHandler GetInstance(){
		// The first call runs the constructor, which reads or writes the settings files
		// synchronously before returning.
		if (instance == null) {
			Debug.Log("Creating Ads Handler Instance");
			instance=new AdvertisementHandler();
		}
		Debug.Log ("returning instance");
		return instance;
	}
	

		
}
