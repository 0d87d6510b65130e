/*
 * Lets the player preview, buy and select one of four paint colours for the current car by tinting
 * that car's shared material. Open records the material's colour in MyColor and sets carid. The
 * OnModelingBtn handlers then preview a slot's colour at once. An owned slot is also saved as the
 * selection, and an unowned one brings up the buy panel with its price. OnBuyBtn marks the
 * last-clicked slot owned and selected, and both Back and Close put MyColor back on the material,
 * so a preview only stays if it was owned or bought.
 */
using UnityEngine;

public class UICarColorView : MonoBehaviour{

	public UIButton ModelingBtn1;
	public UIButton ModelingBtn2;
	public UIButton ModelingBtn3;
	public UIButton ModelingBtn4;

	public GameObject[] ModelingBtns;
	public UIButton BuyBtn;
	public UILabel BuyNum;
	public GameObject BuyBJ;
	public Material[] CarMaterials;
	/// <summary>
	/// The colour restored on leaving; it changes only when an owned colour is chosen or a colour
	/// is bought.
	/// </summary>
	public Color MyColor;

	/// <summary>
	/// Zero-based index into CarMaterials and the CarInof tables, set only by Open, so the buttons
	/// depend on Open having run.
	/// </summary>
	private int carid;
	
	/// <summary>
	/// Price of the last-clicked unowned colour, read by OnBuyBtn.
	/// </summary>
	private int BuyCarNum;
	/// <summary>
	/// Slot 0 to 3 of the last-clicked colour; OnBuyBtn buys this slot.
	/// </summary>
	private int CarColorType;

	public UILabel Tag1;
	public UILabel Tag2;
	public UILabel Tag3;

	public UISprite CarLVUI;
	public UILabel NameLB;
	public UILabel MiaoshuLB;
	public UIButton BrckBtn;
	public GameObject NewProcessObj1;
	public GameObject NewProcessObj2;
	public UIButton NewProcessBtn1;
	public UIButton NewProcessBtn2;
	#region -- 初始化 --
	void Start()
	{
		UIEventListener.Get(ModelingBtn1.gameObject).onClick = OnModelingBtn1;
		UIEventListener.Get(ModelingBtn2.gameObject).onClick = OnModelingBtn2;
		UIEventListener.Get(ModelingBtn3.gameObject).onClick = OnModelingBtn3;
		UIEventListener.Get(ModelingBtn4.gameObject).onClick = OnModelingBtn4;
		
		UIEventListener.Get(BuyBtn.gameObject).onClick = OnBuyBtn;
		UIEventListener.Get(BrckBtn.gameObject).onClick = OnBackBtn;
		UIEventListener.Get(NewProcessBtn1.gameObject).onClick = OnNewProcessBtn1;
		UIEventListener.Get(NewProcessBtn2.gameObject).onClick = OnNewProcessBtn2;
	}

	#endregion

	#region -- 方法 --
	/// <summary>
	/// First tutorial step: hides step one and shows step two.
	/// </summary>
	void OnNewProcessBtn1(GameObject go)
	{
		NewProcessObj1.SetActive(false);
		NewProcessObj2.SetActive(true);
	}
	void OnNewProcessBtn2(GameObject go)
	{
		NewProcessObj2.SetActive(false);
		// Storing 1 stops Open from showing step one again, since it shows it only while this
		// value is 0.
		NewProcessInfo.SetZhaoXing_YX(1);
	}
	void OnBackBtn(GameObject go)
	{
		UIGoldMall.IsOpen = false;
		// Undoes the preview of an unowned colour before the panel hides.
		CarMaterials[carid].color = MyColor;
		gameObject.SetActive(false);
		UIManager.m_Instance.m_UITop.IsHidden(true);
	}

	//购买
	public void OnBuyBtn(GameObject go)
	{
		// With too few gems, page 2 of the gold mall opens instead and nothing changes.
		if( GoldInfo.GetGem() >= BuyCarNum )
		{
			if( SetupInfo.IsPlay )
				UIManager.m_Instance.BuyAudioClip.Play();
			
			// Each '|'-separated entry is "R,G,B" in 0 to 255; "255,128,0" becomes Color(1, 0.502,
			// 0, 1).
			string[] RGB = CarInof.CarColorInfo[carid].Split('|')[CarColorType].Split(',');
			CarInof.SetCarColor(carid, CarColorType, "YES");
			CarInof.SetCarColorType(carid, CarColorType);
			MyColor = new Color(float.Parse(RGB[0]) / 255f ,float.Parse(RGB[1]) / 255f,float.Parse(RGB[2]) / 255f, 1);
			// The price is passed to Hero.SubTcyStal only after the colour has been recorded as
			// owned and selected.
			Hero.Instance.SubTcyStal(BuyCarNum);
			SetBtn(carid);
			BuyBJ.SetActive(false);
		}
		else
		{
			UIManager.m_Instance.m_UIGoldMall.Open(2);
		}
	}

	/// <summary>
	/// For each of the four slots: owned and selected shows "YES", owned but not selected hides
	/// both markers, and unowned shows "NO". The selected slot also puts its "Label" text in NameLB
	/// and moves the highlight to itself. Each slot needs children named "YES", "NO", "Label" and
	/// "xuanzhong".
	/// </summary>
	public void SetBtn(int carID)
	{
		for( int i = 0;i < 4;i++)
		{

			if(CarInof.GetCarColor(carID,i) == "YES")
			{

				if(CarInof.GetCarColorType(carID) == i)
				{
					ModelingBtns[i].transform.Find("YES").gameObject.SetActive(true);
					ModelingBtns[i].transform.Find("NO").gameObject.SetActive(false);
					NameLB.text = ModelingBtns[i].transform.Find("Label").GetComponent<UILabel>().text;
					SetXZ(ModelingBtns[i]);
				}
				else
				{
					ModelingBtns[i].transform.Find("YES").gameObject.SetActive(false);
					ModelingBtns[i].transform.Find("NO").gameObject.SetActive(false);
				}
			}
			else
			{

				ModelingBtns[i].transform.Find("YES").gameObject.SetActive(false);
				ModelingBtns[i].transform.Find("NO").gameObject.SetActive(true);

			}
		}
	}

	public void InitColor(int carID)
	{
	}

	/// <summary>
	/// Turns on the "xuanzhong" child only for Go and turns it off for every other slot; if Go is
	/// not in the array, all are off.
	/// </summary>
	public void SetXZ(GameObject Go)
	{
		for( int i = 0;i < ModelingBtns.Length;i++)
		{
			if( ModelingBtns[i] == Go )
			{
				ModelingBtns[i].transform.Find("xuanzhong").gameObject.SetActive(true);
			}
			else
			{
				ModelingBtns[i].transform.Find("xuanzhong").gameObject.SetActive(false);
			}
		}
	}

	/// <summary>
	/// The four slot handlers differ only in the slot index 0 to 3. Each saves and selects the slot
	/// if it is owned. Otherwise it shows the price from the matching '|' entry of
	/// CarUnlockPriceInfo.
	/// </summary>
	public void OnModelingBtn1(GameObject go)
	{
		CarColorType = 0;
		string[] RGB = CarInof.CarColorInfo[carid].Split('|')[0].Split(',');
		if(CarInof.GetCarColor(carid,0) == "YES")
		{
			CarInof.SetCarColorType(carid,CarColorType);
			SetBtn(carid);
			BuyBJ.SetActive(false);
			MyColor = new Color(float.Parse(RGB[0]) / 255f ,float.Parse(RGB[1]) / 255f,float.Parse(RGB[2]) / 255f, 1);
		}
		else
		{
			BuyBJ.SetActive(true);
			BuyNum.text = CarInof.CarUnlockPriceInfo[carid].Split('|')[0];
			BuyCarNum = int.Parse(CarInof.CarUnlockPriceInfo[carid].Split('|')[0]);
		}
		// The highlight follows the click even for an unowned colour, while SetBtn's "YES" marker
		// stays on the owned selection.
		SetXZ(go);

		// The material is tinted whether or not the colour is owned; Back or Close restores
		// MyColor.
		Color myc = new Color(float.Parse(RGB[0]) / 255f ,float.Parse(RGB[1]) / 255f,float.Parse(RGB[2]) / 255f, 1);
		CarMaterials[carid].color = myc;
		NameLB.text = go.transform.Find("Label").GetComponent<UILabel>().text;
	}

	public void OnModelingBtn2(GameObject go)
	{
		CarColorType = 1;
		string[] RGB = CarInof.CarColorInfo[carid].Split('|')[1].Split(',');

		if(CarInof.GetCarColor(carid,1) == "YES")
		{
			CarInof.SetCarColorType(carid,CarColorType);
			SetBtn(carid);
			BuyBJ.SetActive(false);
			MyColor = new Color(float.Parse(RGB[0]) / 255f ,float.Parse(RGB[1]) / 255f,float.Parse(RGB[2]) / 255f, 1);
		}
		else
		{
			BuyBJ.SetActive(true);
			BuyNum.text = CarInof.CarUnlockPriceInfo[carid].Split('|')[1];
			BuyCarNum = int.Parse(CarInof.CarUnlockPriceInfo[carid].Split('|')[1]);
		}

		SetXZ(go);

		Color myc = new Color(float.Parse(RGB[0]) / 255f ,float.Parse(RGB[1]) / 255f,float.Parse(RGB[2]) / 255f, 1);
		CarMaterials[carid].color = myc;
		NameLB.text = go.transform.Find("Label").GetComponent<UILabel>().text;
	}

	public void OnModelingBtn3(GameObject go)
	{
		CarColorType = 2;
		string[] RGB = CarInof.CarColorInfo[carid].Split('|')[2].Split(',');

		if(CarInof.GetCarColor(carid,2) == "YES")
		{
			CarInof.SetCarColorType(carid,CarColorType);
			SetBtn(carid);
			BuyBJ.SetActive(false);
			MyColor = new Color(float.Parse(RGB[0]) / 255f ,float.Parse(RGB[1]) / 255f,float.Parse(RGB[2]) / 255f, 1);
		}
		else
		{
			BuyBJ.SetActive(true);
			BuyNum.text = CarInof.CarUnlockPriceInfo[carid].Split('|')[2];
			BuyCarNum = int.Parse(CarInof.CarUnlockPriceInfo[carid].Split('|')[2]);
		}

		SetXZ(go);

		Color myc = new Color(float.Parse(RGB[0]) / 255f ,float.Parse(RGB[1]) / 255f,float.Parse(RGB[2]) / 255f, 1);
		CarMaterials[carid].color = myc;
		NameLB.text = go.transform.Find("Label").GetComponent<UILabel>().text;
	}

	public void OnModelingBtn4(GameObject go)
	{
		CarColorType = 3;
		string[] RGB = CarInof.CarColorInfo[carid].Split('|')[3].Split(',');
		
		if(CarInof.GetCarColor(carid,3) == "YES")
		{
			CarInof.SetCarColorType(carid,CarColorType);
			SetBtn(carid);
			BuyBJ.SetActive(false);
			MyColor = new Color(float.Parse(RGB[0]) / 255f ,float.Parse(RGB[1]) / 255f,float.Parse(RGB[2]) / 255f, 1);
		}
		else
		{
			BuyBJ.SetActive(true);
			BuyNum.text = CarInof.CarUnlockPriceInfo[carid].Split('|')[3];
			BuyCarNum = int.Parse(CarInof.CarUnlockPriceInfo[carid].Split('|')[3]);
		}

		SetXZ(go);

		Color myc = new Color(float.Parse(RGB[0]) / 255f ,float.Parse(RGB[1]) / 255f,float.Parse(RGB[2]) / 255f, 1);
		CarMaterials[carid].color = myc;
		NameLB.text = go.transform.Find("Label").GetComponent<UILabel>().text;
	}

	void Update()
	{
		// Escape runs the same path as the back button.
		if( Input.GetKeyDown(KeyCode.Escape))
		{
			OnBackBtn(BrckBtn.gameObject);
		}
	}
	#endregion

	#region -- 公共方法 --
	/// <summary>
	/// Restores the colour and hides the panel, but unlike OnBackBtn leaves UIGoldMall.IsOpen and
	/// the top bar as they are.
	/// </summary>
	public void Close()
	{
		CarMaterials[carid].color = MyColor;
		gameObject.SetActive(false);
	}
	
	public void Open()
	{
		if( NewProcessInfo.GetZhaoXing_YX() == 0)
		{
			NewProcessObj1.SetActive(true);
		}
		UIManager.m_Instance.m_UITop.IsHidden(false);
		UIGoldMall.IsOpen = true;
		// Hero's current id minus one: id 3 reads CarMaterials[2] and CarAttribute[2].
		carid = Hero.Instance.m_currentID - 1;
		// Saved before any preview so that leaving can undo it.
		MyColor = CarMaterials[carid].color;
		SetBtn(carid);
		string[] str = CarInof.CarAttribute[carid].Split('|');
		// Fields 9 and 0 of the attribute record, which UICarAttribute also shows as the name and
		// rank sprite.
		Tag1.text = str[9];
		CarLVUI.spriteName = str[0];
		gameObject.SetActive(true);
	}
	#endregion
}
