/*
 * Builds one result row per entry in FrickCore's capture list when it awakens. Each new node is
 * parented under this object, reset in scale and position, and filled through
 * ResultNode.UpdateFishInfo. The values passed are the creature's sprite from CollectionCore, the
 * catch count, max size, formatted max weight and points.
 */
using UnityEngine;

public class ResultContent : MonoBehaviour {
    public GameObject m_ResultNode;
	void Awake () {
        for(int i=0; i < SingletonMonoBehaviour<FrickCore>.Instance.m_CaptureDataList.Count; i++)
        {
            GameObject resultNode = GameObject.Instantiate(m_ResultNode, Vector3.zero, Quaternion.identity);
            resultNode.transform.SetParent(transform);
            // Scale and local position are reset after parenting, because SetParent keeps world
            // values by default.
            resultNode.transform.localScale = Vector3.one;
            resultNode.GetComponent<RectTransform>().localPosition = Vector3.zero;

            CollectionData cData = SingletonMonoBehaviour<CollectionCore>.Instance.GetCollectionData(SingletonMonoBehaviour<FrickCore>.Instance.m_CaptureDataList[i].creatureId);

            var node = resultNode.GetComponent<ResultNode>();

            string weight = string.Empty;

            // Weights of 1000 or more are shown in kg with two decimals, so 2000 becomes "2.00kg";
            // smaller weights stay in g.
            if(SingletonMonoBehaviour<FrickCore>.Instance.m_CaptureDataList[i].creatureMaxWeight >= 1000)
            {
                //g→kgに変更して表示
                weight = (SingletonMonoBehaviour<FrickCore>.Instance.m_CaptureDataList[i].creatureMaxWeight / 1000).ToString("N2") + "kg";
            }
            else
            {
                //gで表示
                weight = SingletonMonoBehaviour<FrickCore>.Instance.m_CaptureDataList[i].creatureMaxWeight.ToString("N2") + "g";

            }

            string totalPoint = string.Empty;

            // Points are the creature's per-catch value times the catch count, so 30 points and 4
            // catches give "120".
            totalPoint = (cData.collectionPoint * SingletonMonoBehaviour<FrickCore>.Instance.m_CaptureDataList[i].captureCount).ToString();


            node.UpdateFishInfo(
                cData.collectionSprite
                , SingletonMonoBehaviour<FrickCore>.Instance.m_CaptureDataList[i].captureCount.ToString()
                , SingletonMonoBehaviour<FrickCore>.Instance.m_CaptureDataList[i].creatureMaxSize.ToString("N2")
                ,weight
                ,totalPoint
            );
        }
	}
}
