/*
 * Lazily created singleton that loads the skill, car and car-upgrade tables from text assets under
 * Resources/text into lists. Each Read method parses its asset with Json.Deserialize, takes the
 * array stored under the table's name, and builds one object per row.
 */
using UnityEngine;
using MiniJSON1; 
using System.Collections.Generic;

public class UIDataManager {
    private static UIDataManager instance;
   
	private List<Skill> skills;
	private List<Car>  cars;
	private List<CarUpdate> carupdates;

	private UIDataManager(){

	}

    /// <summary>
    /// Created on first access; the public setter can replace or reset it.
    /// </summary>
    public static UIDataManager Instance {
        get {
           if(instance == null){
                instance = new UIDataManager ();
           }
           return instance;
        }
        set {
            instance = value;
        }
    } 

	/// <summary>
	/// Each list property creates an empty list on first access, so it returns null only after null
	/// is assigned.
	/// </summary>
	public List<CarUpdate> Carupdates {
		get {
			if(carupdates == null ){
				carupdates = new List<CarUpdate>();
			}
			return carupdates;
		}
		set {
			carupdates = value;
		}
	}

	public List<Car> Cars {
		get {
			if(cars == null ){
				cars = new List<Car>();
			}
			return cars;
		}
		set {
			cars = value;
		}
	}

	public List<Skill> Skills {
		get {
			if(skills == null ){
				skills = new List<Skill>();
			}
			return skills;
		}
		set {
			skills = value;
		}
	}

    /// <summary>
    /// Returns the asset's text, or an empty string when no asset "text/" + name exists.
    /// </summary>
    private string LoadData(string name) {
        
        TextAsset text = Resources.Load<TextAsset>("text/" + name);
        if(null != text) {
            return text.text;
        }
        return string.Empty;
    }

	/// <summary>
	/// Appends to Skills, so a second call adds every skill again. Each row needs id, name_en,
	/// describe_en, icon and describe_cn; describe_cn is only logged.
	/// </summary>
	public void ReadSkillTable(){
        string json = LoadData("skill");
		Debug.Log (json);
		object parsed = Json.Deserialize(json);
		Dictionary<string,object> dictionary = parsed as Dictionary<string,object>;
		List<object> temp = dictionary["skill"] as List<object>;
		foreach(object o in temp){
			Dictionary<string,object> jsonInfo = o as Dictionary<string,object>;
			Skill skill = new Skill();
			skill.id  = int.Parse(jsonInfo["id"].ToString());
			skill.name = jsonInfo["name_en"].ToString();
			skill.describe= jsonInfo["describe_en"].ToString();
			skill.icon = jsonInfo["icon"].ToString();
			Skills.Add(skill);
			Debug.Log(jsonInfo["describe_cn"].ToString());
		}
	}
	
	/// <summary>
	/// Appends one Car per row; numbers come from int.Parse of each value's string form, and Combo
	/// from float.Parse.
	/// </summary>
	public void ReadCarTable(){
        string json = LoadData("car");
		Debug.Log (json);
		object parsed = Json.Deserialize(json);
		Dictionary<string,object> dictionary = parsed as Dictionary<string,object>;
		List<object> temp = dictionary["car"] as List<object>;
		foreach(object o in temp){
			Dictionary<string,object> jsonInfo = o as Dictionary<string,object>;
			Car car = new Car();
			car.m_id = int.Parse(jsonInfo["id"].ToString());
			car.m_sSpeed= int.Parse(jsonInfo["sSpeed"].ToString());
			car.m_hSpeed= int.Parse(jsonInfo["hSpeed"].ToString());
			car.m_sSpeedUp= int.Parse(jsonInfo["sSpeedUp"].ToString());
			car.m_hSpeedUp= int.Parse(jsonInfo["hSpeedUp"].ToString());
			car.m_capacity= int.Parse(jsonInfo["Capacity"].ToString());
			car.m_capacityUp= int.Parse(jsonInfo["CapacityUp"].ToString());
			car.m_equipNum= int.Parse(jsonInfo["equipNum"].ToString());
			car.m_specialId= int.Parse(jsonInfo["specialId"].ToString());
			car.m_combo = float.Parse(jsonInfo["Combo"].ToString());
			car.m_rank= jsonInfo["rank"].ToString();
			car.m_name= jsonInfo["name"].ToString();
			car.m_infomation= jsonInfo["infomation"].ToString();
			Cars.Add(car);
		}
	}

	public void ReadCarUpdateTable(){

		string json = LoadData("carupdate");
		Debug.Log (json);
		object parsed = Json.Deserialize(json);
		Dictionary<string,object> dictionary = parsed as Dictionary<string,object>;
		List<object> temp = dictionary["carupdate"] as List<object>;
		foreach(object o in temp){
			Dictionary<string,object> jsonInfo = o as Dictionary<string,object>;
			CarUpdate.CarAttriUpdate attUpdate = new CarUpdate.CarAttriUpdate();
			attUpdate.maxLev= int.Parse(jsonInfo["maxlev"].ToString());
			attUpdate.carId = int.Parse(jsonInfo["id"].ToString());
			attUpdate.attId = int.Parse(jsonInfo["attid"].ToString());
			// Price columns are comma-separated, e.g. "100,200,300" becomes [100, 200, 300].
			string[] gold = jsonInfo["goldprice"].ToString().Split(',');
			attUpdate.goldPrice.Clear();
			foreach(string s in gold){
				attUpdate.goldPrice.Add(int.Parse(s));
			}
			
			string[] tcystal = jsonInfo["tcystal"].ToString().Split(',');
			attUpdate.tcysPrice.Clear();
			foreach(string s in tcystal){
				attUpdate.tcysPrice.Add(int.Parse(s));
			}
			
			// Groups rows by car: finds the CarUpdate whose atts already holds this car id.
			CarUpdate carUpdate = Carupdates.Find(delegate(CarUpdate existing)
                                 {
					return existing.atts.ContainsKey(attUpdate.carId);
				});
			if(carUpdate != null){
				Dictionary<CarUpdate.AttType,CarUpdate.CarAttriUpdate> carAttributes = carUpdate.atts[attUpdate.carId];
				// A repeated pair of car id and attid replaces the earlier row.
				if (!carAttributes.ContainsKey((CarUpdate.AttType)attUpdate.attId)){
					carAttributes.Add((CarUpdate.AttType)attUpdate.attId,attUpdate);
				}else {
					carAttributes[(CarUpdate.AttType)attUpdate.attId] = attUpdate;
				}
			}else {
				// Each CarUpdate made here holds one car id, so the list ends with one entry per
				// car.
				CarUpdate update =  new CarUpdate();
				Dictionary<CarUpdate.AttType,CarUpdate.CarAttriUpdate> atts = new Dictionary<CarUpdate.AttType, CarUpdate.CarAttriUpdate>();
				atts.Add((CarUpdate.AttType)attUpdate.attId,attUpdate);
				update.atts.Add(attUpdate.carId,atts);
				Carupdates.Add(update);
			}
			
			
			
		}	
	}

}
