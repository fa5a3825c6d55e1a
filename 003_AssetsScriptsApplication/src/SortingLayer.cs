/*
 * Pushes a serialized sorting layer name and order onto every Renderer on its GameObject. Awake
 * applies them at load, in edit mode as well, and OnValidate applies them again when the values
 * are edited in the inspector.
 */
using UnityEngine;

[ExecuteInEditMode]
[RequireComponent(typeof(Renderer))]
public class SortingLayer : MonoBehaviour
{
    [SerializeField, SortingLayer]private string layerName = "Default";
    [SerializeField]
    int orderInLayer;
    Renderer _renderer;

    void Awake()
    {
        LayerName = layerName;
        OrderInLayer = orderInLayer;
    }

    void OnValidate()
    {
        LayerName = layerName;
        OrderInLayer = orderInLayer;
    }

    public string LayerName
    {
        get { return layerName; }
        set
        {
            layerName = value;
            foreach (var renderer in GetComponents<Renderer>())
            {
                renderer.sortingLayerName = layerName;
            }
        }
    }

    public int OrderInLayer
    {
        get { return orderInLayer; }
        set
        {
            orderInLayer = value;
            foreach (var renderer in GetComponents<Renderer>())
            {
                renderer.sortingOrder = orderInLayer;
            }
        }
    }
}

/// <summary>
/// Empty marker attribute placed on layerName, carrying no data of its own.
/// </summary>
internal class SortingLayerAttribute : PropertyAttribute
{
}
