/*
 * Describes one creature entry as an asset created in the editor: sprite, catalog number, name,
 * appearance, size and weight data, point value, rarity, type and text sections. The result
 * screens read collectionPoint for scoring, collectionRare to pick rarity sprites and sounds, and
 * collectionNumber to look up the fish display data.
 */
using System.Collections.Generic;
using UnityEngine;



[CreateAssetMenu(menuName = "IKENOMIZU/Create CollectionData", fileName = "CollectionData")]
public class CollectionData : ScriptableObject
{
	public Sprite collectionSprite; //生き物の画像
	public string collectionNumber;  //そのオブジェクトの図鑑番号
	public string collectionName;  //生き物の名前
	public CreatureData collectionApperData; //出現データ
    public SizeData collectionSizeData; //大きさデータ
    public WeightData collectionWeightData; //重さデータ


	public  int collectionAppers;  //出現池の多さ
	public int collectionPoint;    //生き物を捕獲した時に溜まるフィッシュポイント
	public int collectionRare;  //生き物の希少度
	public CreatureType collectionType; //生き物の種類

	public int collectionPower;    //釣銭の強さを表す数値
	public float collectionSpeed;  //生き物の速さ

	public Vector2 collectionSize; //生き物のサイズ
	public ShadowType collectionShadow; //影の大きさ
	[TextArea(3, 5)]
	public string collectionDetail;  //生き物の説明

    [TextArea(3, 5)]
    public string collectionBunpu = "分布情報";  //生き物の分布

    [TextArea(3, 5)]
    public string collectionSeitai = "生態情報";  //生き物の生態

    [TextArea(3, 5)]
    public string collectionShokusei = "食性情報";  //生き物の食性

    [TextArea(3, 5)]
    public string collectionSonota = "その他情報";  //生き物のその他情報

    public List<string> collectionComment;
}
