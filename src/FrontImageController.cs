/*
 * Builds UI images under this object from a list of image data. It then drives the fill of the
 * fill-mode images with the drain rate: Data creates the images, and PullOutChange forwards each
 * rate to every fill animation.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class FrontImageController : MonoBehaviour, IPullOutChange
{
    [SerializeField] GameObject m_imagePrefab;
    [SerializeField] GameObject m_prefab_jpg;
    List<ImageData> m_datas;
    List<ImageFillAnimation> m_anims;

    void CreateImage()
    {
        m_anims = new List<ImageFillAnimation>();

        foreach(var d in m_datas)
        {
            ImageSetting(d);
        }
    }

    void ImageSetting(ImageData d)
    {
        GameObject g = null;

        // Entries flagged as JPG use a separate prefab, and both prefabs must carry an Image
        // component.
        if(d.m_isSprite_JPG)
        {
            g = Instantiate(m_prefab_jpg);
        }
        else
        {
            g = Instantiate(m_imagePrefab);
        }

        var image = g.GetComponent<Image>();
        image.rectTransform.SetParent(transform);
        image.rectTransform.SetTransform(d.m_rectdata);
        image.SetImageData(d);

        // Only fill-mode images get an ImageFillAnimation, set with the entry's start and end
        // rates, so PullOutChange affects just these.
        if (image.IsFillMode())
        {
            var anim = image.gameObject.AddComponent<ImageFillAnimation>();
            anim.SetRate(d.m_fillStartRate, d.m_fillEndRate);
            m_anims.Add(anim);
        }
    }

    public void Data(List<ImageData> _data)
    {
        if (_data == null)
        {
            // Null data clears the animation list, after which PullOutChange does nothing.
            m_anims = null;
            return;
        }

        m_datas = _data;
        CreateImage();
    }

    public void PullOutChange(float _rate)
    {
        if(m_anims == null)
        {
            return;
        }

        foreach(var a in m_anims)
        {
            a.SetFillAmount(_rate);
        }
    }
}
