using UnityEngine;

public class AdsShowMethod : MonoBehaviour {

	// Use this for initialization
	void Start () 
    {
        // While AdsCounter is 0 this only increments it; otherwise the level-end ad shows and
        // DisplayAd follows 5 seconds later.
        if(Constants.AdsCounter == 0)
        {
            Constants.AdsCounter += 1;
        }
        else
        {
            SingeltonBase<AdsManager>.Instance.ShowMopubAdOnLevelEnd();
            Invoke("RequestForLoadAds", 5.0f);
        }
	}

    void RequestForLoadAds()
    {
        SingeltonBase<AdsManager>.Instance.DisplayAd();
    }
	
	// Update is called once per frame
	void Update () 
    {
		
	}
}
