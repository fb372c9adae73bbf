using UnityEngine;

public class AmazonSwitcher : MonoBehaviour {
    public bool isAmazon;

    // Use this for initialization
    void Start() {
        // isAmazon objects show only on the Amazon market, others everywhere else; no AdsManager
        // counts as non-Amazon.
        if (AdsManager.Instance) {
            if (AdsManager.Instance.market == Market.Amazon) {
                gameObject.SetActive(isAmazon);
            } else {
                gameObject.SetActive(!isAmazon);
            }
        } else {
            gameObject.SetActive(!isAmazon);
        }
    }

    // Update is called once per frame
    void Update() {

    }
}
