/*
 * Gives an element its own Canvas so it draws at a chosen sorting layer and order, and can remove
 * that Canvas again. Start applies the inspector values, SetCanvas changes them later, and Revover
 * applies the values and then strips both components.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class SetUICanvas : MonoBehaviour {

    private Canvas m_canvas;
    private GraphicRaycaster m_graphicRaycaster;
    public int m_canvasSortingOrder = 1;
    public String m_canvasSoringLayer = "Default";

    void Start()
    {
        m_canvas = Util.TryAddComponent<Canvas>(gameObject);
        m_graphicRaycaster = Util.TryAddComponent<GraphicRaycaster>(gameObject);
        SetCanvas(m_canvasSortingOrder, m_canvasSoringLayer);
    }
    public void SetCanvas(int SortingOrder = 0, String SoringLayer = "Default")
    {
        m_canvas = Util.TryAddComponent<Canvas>(gameObject);
        m_graphicRaycaster = Util.TryAddComponent<GraphicRaycaster>(gameObject);
        // Lets this canvas use its own layer and order instead of its parent's.
        m_canvas.overrideSorting = true;
        // A "Default" layer or a zero order falls back to the stored fields.
        m_canvas.sortingLayerID = SoringLayer=="Default"? SortingLayer.GetLayerValueFromName(m_canvasSoringLayer):SortingLayer.GetLayerValueFromName(SoringLayer);
        m_canvas.sortingOrder = SortingOrder==0? m_canvasSortingOrder: SortingOrder;
        m_graphicRaycaster.ignoreReversedGraphics = true;
        m_graphicRaycaster.blockingObjects = GraphicRaycaster.BlockingObjects.None;
        // The fields keep the values that were resolved above, not the arguments exactly as
        // passed.
        m_canvasSortingOrder = SortingOrder==0? m_canvasSortingOrder: SortingOrder;
        m_canvasSoringLayer = SoringLayer=="Default"? m_canvasSoringLayer: SoringLayer;
    }
    public void Revover(int SortingOrder = 0, String SoringLayer = "Default")
    {
        SetCanvas(SortingOrder, SoringLayer);
        // The raycaster is destroyed first because a GraphicRaycaster requires a Canvas on the
        // same object.
        DestroyImmediate(m_graphicRaycaster);   //设置完后删除
        DestroyImmediate(m_canvas);
    }
}
