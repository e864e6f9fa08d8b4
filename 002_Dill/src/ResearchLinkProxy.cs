/*
 * Lays out a UI connector between two transforms from child images named "out", "line" and "in",
 * plus an optional "out2". SetLink picks a horizontal or vertical layout by comparing heights.
 * Each layout pushes both ends apart by half the source width plus an offset, then sizes and
 * places the out stub. It then rotates and stretches the line across what remains. Init must run
 * before SetLink or SetColor.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ResearchLinkProxy: MonoBehaviour
{
    /// <summary>
    /// Converts world distances into sizeDelta units. SetLink overwrites it on every call, using 10
    /// if no value is given.
    /// </summary>
    public float scale = 10;

    public float offsetIn, offsetOut;
    
    private RectTransform rectOut;
    private RectTransform rectLine;
    private RectTransform rectIn;

    private List<Image> imgList;
    
    public Transform outTr;
    public Transform inTr;

    public void Init()
    {
        // Each named child must exist, or GetComponent is called on a null Find result.
        rectOut = transform.Find("out").GetComponent<RectTransform>();
        rectLine = transform.Find("line").GetComponent<RectTransform>();
        rectIn = transform.Find("in").GetComponent<RectTransform>();
        
        // "out2" is left out of this list, so SetColor does not tint it.
        imgList = new List<Image>();
        imgList.Add(rectOut.GetComponent<Image>());
        imgList.Add(rectLine.GetComponent<Image>());
        imgList.Add(rectIn.GetComponent<Image>());
    }

    public void SetLink(Transform tr1, Transform tr2, float _scale = 10, float _offsetOut = 0, float _offsetIn = 0)
    {
        scale = _scale;
        offsetOut = _offsetOut;
        offsetIn = _offsetIn;
        
        var rect1 = tr1.GetComponent<RectTransform>();
        var rect2 = tr2.GetComponent<RectTransform>();
        
        var pos1 = tr1.position;
        var pos2 = tr2.position;

        // Example: y values 3 and 4.5 differ by 1.5, which is under 2, so the horizontal layout is
        // used.
        if (Mathf.Abs(pos1.y - pos2.y) < 2)
            SetHorizontalLink(rect1, rect2, pos1, pos2);
        else
            SetVerticalLink(rect1, rect2, pos1, pos2);
    }

    public void SetVerticalLink(RectTransform rect1, RectTransform rect2, Vector3 pos1, Vector3 pos2)
    {
        var width = rect1.rect.width;
        
        // These copies are the link's two endpoints, moved off the centres so the link starts and
        // ends outside the shapes.
        Vector3 offset1 = pos1;
        Vector3 offset2 = pos2;
        
        // Example: with width 10, offsetOut 2 and the target above, the start moves up by 10/2 + 2
        // = 7.
        if (pos2.y >= pos1.y)
            offset1.y += width / 2 + offsetOut;
        else
            offset1.y -= width / 2 + offsetOut;
        
        if (pos2.y >= pos1.y)
            offset2.y -= width / 2 + offsetIn;
        else
            offset2.y += width / 2 + offsetIn;

        var offset = offset2 - offset1;
        // The source's own forward axis measures how far the target lies ahead of or behind it.
        var offsetForward = rect1.transform.forward;
        var forwardDis = Vector3.Dot(offset, offsetForward);

        // Resetting out's position and rotation first keeps an earlier layout from carrying over
        // into this one.
        rectOut.localPosition = new Vector3(0, 0, 0);
        rectOut.localEulerAngles = new Vector3(0, 0, 0);

        // A negative projection means the target lies behind the source along forward, so the
        // extra out2 piece is shown to make the detour.
        if (forwardDis < 0)
        {
            var dis = Mathf.Abs(forwardDis);
            var disVec = dis * offsetForward;

            var rectOut2 = transform.Find("out2").GetComponent<RectTransform>();
            rectOut2.gameObject.SetActive(true);
            
            // out stretches over the backward distance, e.g. a distance of 3 at scale 10 gives 30.
            // out2 takes half of offsetOut times scale.
            rectOut.sizeDelta = new Vector2(scale * dis, width);
            rectOut2.sizeDelta = new Vector2(scale * offsetOut / 2, width);

            rectOut.localScale = new Vector3(1, 1, 1);
            rectOut2.localScale = new Vector3(1, 1, 1);
            
            // The sign of the sideways remainder picks whether the pieces grow toward positive or
            // negative local x.
            if ((offset - disVec).y >= 0)
            {
                rectOut.localPosition = new Vector3(width / 2 + scale * dis / 2, 0, 0);
                rectLine.localPosition = new Vector3(width / 2 + scale * dis, 0, 0);
            }
            else
            {
                rectOut.localPosition = new Vector3(-width / 2 - scale * dis / 2, 0, 0);
                rectOut2.localPosition = new Vector3(-width - scale * offsetOut / 4, 0, 0);
                rectLine.localPosition = new Vector3(-width / 2 - scale * dis - width / 2 - scale * offsetOut / 2, 0, 0);
            }
        }
        else
        {
            var rectOut2 = transform.Find("out2").GetComponent<RectTransform>();
            rectOut2.gameObject.SetActive(false);
                
            // With the target ahead, out is just a stub of offsetOut length, and out2 is hidden.
            rectOut.sizeDelta = new Vector2(scale * offsetOut, width);
            
            rectOut.localScale = new Vector3(1, 1, 1);
            
            if (offset.y >= 0)
            {
                rectOut.localPosition = new Vector3(width / 2 + scale * offsetOut / 2, 0, 0);
                rectLine.localPosition = new Vector3(width / 2 + scale * offsetOut, 0, 0);
            }
            else
            {
                rectOut.localPosition = new Vector3(-width / 2 - scale * offsetOut / 2, 0, 0);
                rectLine.localPosition = new Vector3(-width / 2 - scale * offsetOut, 0, 0);
            }
        }

        float angle = 0;

        if (forwardDis < 0)
        {
            // Removing the forward component leaves the line to span only the sideways gap. The
            // branch picks the rotation that points the line the right way.
            if ((offset - forwardDis * offsetForward).y >= 0)
            {
                offset = offset - forwardDis * offsetForward;
                angle = Vector3.SignedAngle(offsetForward, offset, rect1.transform.forward);
                rectLine.transform.localEulerAngles = new Vector3(0, 0, angle);               
            }
            else
            {
                offset = offset - forwardDis * offsetForward;
                angle = Vector3.SignedAngle(offsetForward, -offset, rect1.transform.forward);
                rectLine.transform.localEulerAngles = new Vector3(0, 0, 180 - angle);
            }
        }
        else
        {
            // Pulls the end back by half the width along forward before measuring the line's
            // angle.
            offset -= width / 2 * offsetForward;

            angle = Vector3.SignedAngle(offsetForward, offset - forwardDis * offsetForward, rect1.transform.forward);
            rectLine.transform.localEulerAngles = new Vector3(0, 0, angle);
        }

        var distance = offset;
        var direction = distance.normalized;

        // z is zeroed so the length and direction are measured in the x–y plane only.
        distance.z = 0;
        direction.z = 0;
        
        // Example: a planar distance of 40, width 10 and offsetOut 5 give 40 - 5 + 5 - 10 = 30, so
        // the line's sizeDelta x becomes 300 at scale 10.
        var length = distance.magnitude - width / 2 + offsetOut - width;

        // A negative length skips resizing, so the line keeps its previous size and position.
        if (length >= 0)
        {
            rectLine.sizeDelta = new Vector2(scale * length, width);
            // This replaces the line position set earlier, leaving it half a width out along the
            // link direction.
            rectLine.localPosition = direction * (new Vector3(width, 0, 0).magnitude) / 2;
        }
    }
    
    /// <summary>
    /// Mirrors SetVerticalLink, but pushes the endpoints apart along world z, uses world forward
    /// (0,0,1) as the reference axis, and picks sides by x instead of y.
    /// </summary>
    public void SetHorizontalLink(RectTransform rect1, RectTransform rect2, Vector3 pos1, Vector3 pos2)
    {
        var width = rect1.rect.width;
        
        Vector3 offset1 = pos1;
        Vector3 offset2 = pos2;

        // Example: with the target further along z and width 10, offsetOut 2, the start moves by 7
        // toward it.
        if (pos2.z >= pos1.z)
            offset1.z += width / 2 + offsetOut;
        else
            offset1.z -= width / 2 + offsetOut;
        
        if (pos2.z >= pos1.z)
            offset2.z -= width / 2 + offsetIn;
        else
            offset2.z += width / 2 + offsetIn;
        
        var offset = offset2 - offset1;
        var offsetForward = new Vector3(0, 0, 1);
        var forwardDis = Vector3.Dot(offset, offsetForward);

        rectOut.localPosition = new Vector3(0, 0, 0);
        rectOut.localEulerAngles = new Vector3(0, 0, 0);

        // A negative z projection means the target is behind on world z, so out2 is shown, as in
        // the vertical case.
        if (forwardDis < 0)
        {
            var dis = Mathf.Abs(forwardDis);
            var disVec = dis * offsetForward;
            
            var rectOut2 = transform.Find("out2").GetComponent<RectTransform>();
            rectOut2.gameObject.SetActive(true);

            rectOut.sizeDelta = new Vector2(scale * dis, width);
            rectOut2.sizeDelta = new Vector2(scale * offsetOut / 2, width);

            rectOut.localScale = new Vector3(1, 1, 1);
            rectOut2.localScale = new Vector3(1, 1, 1);
            
            if ((offset - disVec).x >= 0)
            {
                rectOut.localPosition = new Vector3(width / 2 + scale * dis / 2, 0, 0);
                rectLine.localPosition = new Vector3(width / 2 + scale * dis, 0, 0);
            }
            else
            {
                rectOut.localPosition = new Vector3(-width / 2 - scale * dis / 2, 0, 0);
                rectOut2.localPosition = new Vector3(-width - scale * offsetOut / 4, 0, 0);
                rectLine.localPosition = new Vector3(-width / 2 - scale * dis - width / 2 - scale * offsetOut / 2, 0, 0);
            }
        }
        else
        {
            var rectOut2 = transform.Find("out2").GetComponent<RectTransform>();
            rectOut2.gameObject.SetActive(false);
            
            rectOut.sizeDelta = new Vector2(scale * offsetOut, width);
            
            rectOut.localScale = new Vector3(1, 1, 1);
            
            if (offset.x >= 0)
            {
                rectOut.localPosition = new Vector3(width / 2 + scale * offsetOut / 2, 0, 0);
                rectLine.localPosition = new Vector3(width / 2 + scale * offsetOut, 0, 0);
            }
            else
            {
                rectOut.localPosition = new Vector3(-width / 2 - scale * offsetOut / 2, 0, 0);
                rectLine.localPosition = new Vector3(-width / 2 - scale * offsetOut, 0, 0);
            }
        }

        float angle = 0;

        if (forwardDis < 0)
        {
            if ((offset - forwardDis * offsetForward).x >= 0)
            {
                offset = offset - forwardDis * offsetForward;
                angle = Vector3.SignedAngle(offsetForward, offset, rect1.transform.forward);
                rectLine.transform.localEulerAngles = new Vector3(0, 0, angle);               
            }
            else
            {
                offset = offset - forwardDis * offsetForward;
                angle = Vector3.SignedAngle(offsetForward, -offset, rect1.transform.forward);
                rectLine.transform.localEulerAngles = new Vector3(0, 0, 180 - angle);
            }
        }
        else
        {
            offset -= width / 2 * offsetForward;

            angle = Vector3.SignedAngle(offsetForward, offset - forwardDis * offsetForward, rect1.transform.forward);
            rectLine.transform.localEulerAngles = new Vector3(0, 0, angle);
        }

        var distance = offset;
        var direction = distance.normalized;

        distance.z = 0;
        direction.z = 0;
        
        // Same length rule as the vertical case, applied only when the result is 0 or more.
        var length = distance.magnitude - width / 2 + offsetOut - width;

        if (length >= 0)
        {
            rectLine.sizeDelta = new Vector2(scale * length, width);
            rectLine.localPosition = direction * (new Vector3(width, 0, 0).magnitude) / 2;
        }
    }

    public void SetColor(Color _color)
    {
        // Only the three images gathered in Init are recoloured.
        foreach(var img in imgList)
            img.color = _color;
    }
}
