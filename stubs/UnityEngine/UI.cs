// Stand-in for Unity's UI, events, event system, scene manager and sprite atlas: the state the
// game reads and writes, nothing drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call)
        {
            listeners.Add(call);
        }

        public void Invoke()
        {
            foreach (UnityAction a in new List<UnityAction>(listeners))
            {
                try
                {
                    a();
                }
                catch (Exception e)
                {
                    Host.LogException(e);
                }
            }
        }
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class Text : Behaviour
    {
        public string text = "";
        public Color color = Color.white;
    }

    public class Button : Behaviour
    {
        public class ButtonClickedEvent : Events.UnityEvent
        {
        }

        public ButtonClickedEvent onClick { get; private set; } = new ButtonClickedEvent();

        internal override Component CloneComponent()
        {
            Button copy = (Button)base.CloneComponent();
            copy.onClick = new ButtonClickedEvent();
            return copy;
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
        public Vector2 position;
        public Camera pressEventCamera { get { return Camera.main; } }
    }

    public interface IPointerDownHandler
    {
        void OnPointerDown(PointerEventData eventData);
    }

    public interface IPointerUpHandler
    {
        void OnPointerUp(PointerEventData eventData);
    }

    public interface IBeginDragHandler
    {
        void OnBeginDrag(PointerEventData eventData);
    }

    public interface IDragHandler
    {
        void OnDrag(PointerEventData eventData);
    }

    public interface IEndDragHandler
    {
        void OnEndDrag(PointerEventData eventData);
    }

    /// <summary>
    /// The pointer is never over UI here: input reaches the game only through the host.
    /// </summary>
    public class EventSystem
    {
        public static EventSystem current { get; } = new EventSystem();

        public bool IsPointerOverGameObject(int pointerId)
        {
            return false;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex { get; internal set; }
    }

    /// <summary>
    /// A load happens at the end of the frame; an index with no scene logs an error.
    /// </summary>
    public static class SceneManager
    {
        public static Scene GetActiveScene()
        {
            return new Scene { buildIndex = Host.activeScene };
        }

        public static void LoadScene(int sceneBuildIndex)
        {
            Host.LoadScene(sceneBuildIndex);
        }

        public static void LoadSceneAsync(int sceneBuildIndex)
        {
            Host.LoadScene(sceneBuildIndex);
        }
    }
}

namespace UnityEngine.U2D
{
    /// <summary>
    /// Missing art: a blank placeholder atlas whose sprites have only their names.
    /// </summary>
    public class SpriteAtlas : Object
    {
        readonly Dictionary<string, Sprite> sprites = new Dictionary<string, Sprite>();

        public Sprite GetSprite(string name)
        {
            if (!sprites.ContainsKey(name))
            {
                sprites[name] = new Sprite(name);
            }
            return sprites[name];
        }
    }
}
