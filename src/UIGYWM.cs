/*
 * About panel: Start fills MiaoShu with one of three fixed texts chosen by UIManager.GameID, and
 * the back button or Escape hides the panel and clears UISetup.IsOpen.
 */
using UnityEngine;

public class UIGYWM : MonoBehaviour 
{

    public UIButton BrckBtn;

    public UILabel MiaoShu;

	void Start () 
	{
       
        UIEventListener.Get(BrckBtn.gameObject).onClick = OnBrckBtn;

        // Only "LT", "DX" and "YD" set the text, and any other GameID leaves the label unchanged;
        // the choice is made once in Start, so later changes to GameID are not picked up.
        if (UIManager.GameID == "LT")
        {
            MiaoShu.text = "游戏名称：全民竞速\n应用类型：竞速跑酷\n版本号：V 1.0\n公司名称：示例互娱工作室\n免责声明：本游戏版权归样板数码工作室所有，游戏中的文字、图片等内容均为游戏版权所有者的个人态度或立场，小沃科技（中国联通）对此不承担任何法律责任。\n客服电话：000-00000000\n客服QQ：100000000";
        }
        else if (UIManager.GameID == "DX")
        {
            MiaoShu.text = "游戏名称：全民竞速\n应用类型：竞速跑酷\n版本号：V 1.0\n公司名称：样板数码工作室\n免责声明：本游戏版权归样板数码工作室所有，游戏中的文字、图片等内容均为游戏版权所有者的个人态度或立场，炫彩公司（中国电信）对此不承担任何法律责任。\n客服电话：000-00000000\n客服QQ：100000000";
        }
        else if (UIManager.GameID == "YD")
        {
            MiaoShu.text = "游戏名称：全民竞速\n应用类型：竞速跑酷\n版本号：V 1.0\n公司名称：示例互娱工作室\n免责声明：本游戏版权归样板数码工作室所有，游戏中的文字、图片等内容均为游戏版权所有者的个人态度或立场，咪咕互娱（中国移动）对此不承担任何法律责任。\n客服电话：000-00000000\n客服QQ：100000000";
        }
	}

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            OnBrckBtn(BrckBtn.gameObject);
        }
    }

    public void Open()
    {
        gameObject.SetActive(true);
    }

    public void OnBrckBtn(GameObject go)
    {
        UISetup.IsOpen = false;

        gameObject.SetActive(false);
    }
}
