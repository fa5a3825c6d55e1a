// Stand-in for Utage's graphic and effect side: layers (AdvGraphicLayer components in the scene)
// grouped by kind, the objects shown on them by name, layer colours, the effect targets, the
// character grey-out and iTween players. Nothing is drawn; there is no art here.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Utage
{
    /// <summary>
    /// Layers are looked up afresh on each access by searching the scene for AdvGraphicLayer
    /// components, which also ties each one to this manager; a group keeps the layers of its kind,
    /// and its default layer is the first one found. Lookups by name try each layer's current
    /// graphics, skipping destroyed ones, then fall back to a layer's own object name. Show
    /// destroys a layer's graphics and adds one empty child named after the new graphic. Layer
    /// colours are static, white until set, and cleared when EngineLoop.Resetting fires.
    /// </summary>
    public class AdvLayerSettingData
    {
        public enum LayerType
        {
            Bg,
            Character,
            Sprite,
            Max,
        }
    }

    public class AdvGraphicManager
    {
        private readonly AdvEngine engine;

        internal AdvGraphicManager(AdvEngine engine)
        {
            this.engine = engine;
            BgManager = new AdvGraphicGroup(this, AdvLayerSettingData.LayerType.Bg);
            CharacterManager = new AdvGraphicGroup(this, AdvLayerSettingData.LayerType.Character);
        }

        public float PixelsToUnits { get; set; } = 100f;

        public AdvGraphicGroup BgManager { get; private set; }

        public AdvGraphicGroup CharacterManager { get; private set; }

        /// <summary>The layers under the engine and in the scene.</summary>
        internal IEnumerable<AdvGraphicLayer> Layers
        {
            get
            {
                var layers = Object.FindObjectsOfType<AdvGraphicLayer>();
                foreach (var layer in layers)
                {
                    layer.Manager = this;
                }
                return layers;
            }
        }

        public AdvGraphicLayer FindLayer(string name)
        {
            return Layers.FirstOrDefault(layer => layer.name == name);
        }

        public AdvGraphicObject FindObject(string name)
        {
            foreach (var layer in Layers)
            {
                if (layer.CurrentGraphics.TryGetValue(name, out var graphic) && graphic)
                {
                    return graphic;
                }
            }
            return null;
        }

        public GameObject FindObjectOrLayer(string name)
        {
            var graphic = FindObject(name);
            if (graphic)
            {
                return graphic.gameObject;
            }
            var layer = FindLayer(name);
            return layer ? layer.gameObject : null;
        }
    }

    /// <summary>The layers of one kind (backgrounds, characters).</summary>
    public class AdvGraphicGroup
    {
        private readonly AdvGraphicManager manager;
        private readonly AdvLayerSettingData.LayerType type;

        internal AdvGraphicGroup(AdvGraphicManager manager, AdvLayerSettingData.LayerType type)
        {
            this.manager = manager;
            this.type = type;
        }

        public IEnumerable<AdvGraphicLayer> AllGraphicsLayers()
        {
            return manager.Layers.Where(layer => layer.layerType == type).ToList();
        }

        public AdvGraphicLayer DefaultLayer => AllGraphicsLayers().FirstOrDefault();
    }

    public class AdvGraphicLayer : MonoBehaviour
    {
        public AdvLayerSettingData.LayerType layerType;

        [SerializeField]
        private Camera layerCamera;

        public Camera Camera => layerCamera;

        /// <summary>The layer's canvas, which holds its sorting order.</summary>
        public Canvas Canvas => GetComponent<Canvas>();

        public AdvGraphicManager Manager { get; internal set; }

        /// <summary>The objects on this layer by name.</summary>
        public Dictionary<string, AdvGraphicObject> CurrentGraphics { get; } = new Dictionary<string, AdvGraphicObject>();

        /// <summary>Shows the named graphic on this layer, alone.</summary>
        internal void Show(string graphicName)
        {
            foreach (var graphic in CurrentGraphics.Values.Where(graphic => graphic))
            {
                Destroy(graphic.gameObject);
            }
            CurrentGraphics.Clear();
            var child = new GameObject(graphicName);
            child.transform.SetParent(transform, false);
            var added = child.AddComponent<AdvGraphicObject>();
            added.Layer = this;
            CurrentGraphics[graphicName] = added;
        }
    }

    public class AdvGraphicObject : MonoBehaviour
    {
        public AdvGraphicLayer Layer { get; internal set; }

        public Color EffectColor { get; set; } = Color.white;

        public float PixelsToUnits => Layer != null && Layer.Manager != null ? Layer.Manager.PixelsToUnits : 100f;
    }

    /// <summary>Colours of whole layers.</summary>
    public class AdvEffectColor
    {
        private static readonly Dictionary<AdvLayerSettingData.LayerType, Color> layerColors = new Dictionary<AdvLayerSettingData.LayerType, Color>();

        static AdvEffectColor()
        {
            EngineLoop.Resetting += layerColors.Clear;
        }

        public static Color GetLayerColor(AdvLayerSettingData.LayerType type)
        {
            return layerColors.TryGetValue(type, out var color) ? color : Color.white;
        }

        public static void SetLayerColor(AdvLayerSettingData.LayerType type, Color color)
        {
            layerColors[type] = color;
        }
    }

    public class AdvEffectManager
    {
        public enum TargetType
        {
            Default,
            Camera,
            Graphics,
            MessageWindow,
        }

        private readonly AdvEngine engine;

        internal AdvEffectManager(AdvEngine engine)
        {
            this.engine = engine;
        }

        /// <summary>The object an effect works on: a camera's object by name, or a graphic or layer.</summary>
        public GameObject FindTarget(TargetType type, string targetName)
        {
            if (type == TargetType.Camera)
            {
                var camera = Object.FindObjectsOfType<Camera>().FirstOrDefault(found => found.name == targetName);
                return camera ? camera.gameObject : null;
            }
            return engine.GraphicManager.FindObjectOrLayer(targetName);
        }
    }

    /// <summary>Greys out the characters that are not talking.</summary>
    public class AdvCharacterGrayOutController : MonoBehaviour
    {
        public Color mainColor = Color.white;
        public Color subColor = Color.gray;

        public void ChangeColor(AdvGraphicObject target, bool isMainColor)
        {
            target.EffectColor = isMainColor ? mainColor : subColor;
        }
    }

    /// <summary>An iTween animation on an object; cancelling ends it.</summary>
    public class AdvITweenPlayer : MonoBehaviour
    {
        public void Cancel()
        {
            Destroy(this);
        }
    }
}
