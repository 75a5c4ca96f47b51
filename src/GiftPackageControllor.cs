using UnityEngine;

public enum PayType {
	IAP1, IAP3
}

/// <summary>
/// The gift box: IAP1 sells 2000 coins, IAP3 20 jewels. A completed purchase hides the box and
/// calls back whoever opened it.
/// </summary>
public class GiftPackageControllor : MonoBehaviour {

	public static GiftPackageControllor Instance;

	private PayType payType;
	private System.Action onPaid;

	void Awake(){
		Instance = this;
		gameObject.SetActive(false);
	}

	public void Show(PayType type, System.Action callback){
		payType = type;
		onPaid = callback;
		gameObject.SetActive(true);
	}

	void BuyBtOnClick(){
		PayService.Pay(payType.ToString(), paid => {
			if(!paid){
				return;
			}
			if(payType == PayType.IAP1){
				SingletonBase<PlayerData>.Instance.AddItemNum(PlayerData.ItemType.Coin, 2000);
			}
			else{
				SingletonBase<PlayerData>.Instance.AddItemNum(PlayerData.ItemType.Jewel, 20);
			}
			gameObject.SetActive(false);
			onPaid();
		});
	}
}
