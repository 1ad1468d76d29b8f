/*
 * Receiver components that each pick one data type out of a list sent by the manager and hand it
 * to a component on the same GameObject. Three generic bases do this, for pond data, color-mask
 * data and time-filter data. Each takes the first list entry of its type, logs an error with the
 * object name if none is found, and otherwise calls DataSet. The empty classes only fix the type
 * for each scene object.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

//それぞれのクラスは以下のスクリプト(レシーバー)で受け取るようにしている。

//全部一つのクラスで受け取れるのが理想的だが、シリアライズフィールドで
//パスを通さないとダメ+シーンによって変更が加えられるため複数
//シーン単位での分担にしても良いかもしれないが統一性はないかも



public abstract class PondDataReceiver<T> : MonoBehaviour,IPondReceiver where T : BasePondData
{
    /// <summary>
    /// Protected so that subclasses overriding DataSet can read the entry that was picked.
    /// </summary>
    protected T m_data;

    //-----------------------------------------------------送られてきたリストの池データの値一部の方を受け取る------------------------------------------
    public void DataReceive(List<BasePondData> _datas)
    {
        // Takes the first entry that is a T, including entries of a type derived from T; later
        // matches are ignored.
        m_data = _datas.FirstOrDefault(d => d is T) as T;

        if (m_data == null)
        {
            Debug.LogError("池データの受け渡しができていません: " + this.name);
            return;
        }

        DataSet();
    }

    public virtual void DataSet()
    {
        // Needs a component implementing IReferPondData<T> on this GameObject; without one,
        // GetComponent returns null and the call throws.
        GetComponent<IReferPondData<T>>().ReferData(m_data);
    }
}

//-----------------------------------------現在は水の量だけは別

public class BackDataReceiver : BaseDataReceiver<BackData>
{

}

public class CenterDataReceiver : BaseDataReceiver<CenterData>
{

}

public class EmptyDataReceiver : BaseDataReceiver<EmptyWaterData>
{

}

public class ExtensionDataReceiver : BaseDataReceiver<ExtensionData>
{

}

public class FrontImageReceiver : BaseDataReceiver<FrontImageData>
{

}

public class FullWaterDataReceiver : BaseDataReceiver<FullWaterData>
{

}

public class LightDataReceiver : BaseDataReceiver<LightData>
{

}

public class LeftSpawnDataReceiver : BaseDataReceiver<LeftSpawnData>
{

}


/// <summary>
/// 色を使うやつはこれを継承
/// </summary>
/// <typeparam name="T"></typeparam>
public abstract class ColorMaskReceiver<T> : MonoBehaviour, IColorDataReceiver where T : BaseColorMaskData 
{
    T m_data;

    public void DataReceive(List<BaseColorMaskData> _datas)
    {
        // Uses the same selection rule as the pond-data base, applied to color-mask data.
        m_data = _datas.FirstOrDefault(d => d is T) as T;
        
        if (m_data == null)
        {
            Debug.LogError("データの受け渡しができていません: " + this.name);
            return;
        }

        DataSet();
    }

    public virtual void DataSet()
    {
        GetComponent<IReferData<T>>().ReferData(m_data);
    }
}

/// <summary>
/// 同じ色を参照できたらできない場合のデータはこっち
/// </summary>
public class BackColorReceiver : BaseTimeFilterDataReceiver<BackColorData>
{

}

public class GroundColorReceiver : BaseTimeFilterDataReceiver<GroundColorData>
{

}

/// <summary>
/// Uses WaterColorData, the same type as WaterColorReceiver, so both receive the same entry.
/// </summary>
public class ReflectedBackColorReceiver : BaseTimeFilterDataReceiver<WaterColorData>
{

}

public class WaterColorReceiver : BaseTimeFilterDataReceiver<WaterColorData>
{

}

public class GroundDataReceiver : BaseDataReceiver<GroundData>
{

}

public class LightCameraColorReceiver : BaseTimeFilterDataReceiver<LightCameraData>
{

}

/// <summary>
/// カメラの参照を行うタイミングが他とは異なるため別で作成
/// </summary>
public class BaseTimeFilterDataReceiver<T> : MonoBehaviour,ITimeFilterDataReceiver where T : BaseTimeFilterData
{
    T m_data;

    public void DataReceive(List<BaseTimeFilterData> _datas)
    {
        // When nothing matches, m_data becomes null and DataSet is skipped.
        m_data = _datas.FirstOrDefault(d => d is T) as T;

        if (m_data == null)
        {
            Debug.LogError("データの受け渡しができていません: " + this.name);
            return;
        }

        DataSet();
    }

    public virtual void DataSet()
    {
        // The target component must implement IReferData<T>, as in the color-mask base.
        GetComponent<IReferData<T>>().ReferData(m_data);
    }
}

public class LightColorReceiver : BaseTimeFilterDataReceiver<ReflectiedLightColorData>
{

}
