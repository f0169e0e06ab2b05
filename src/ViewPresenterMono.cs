/*
 * Generic base for a presenter that sits on the same GameObject as its view. Awake looks up both
 * components, stores the presenter in the static Instance, and calls InitPanel, which subscribes
 * Execute to the view's OnSendMessage.
 */
using UnityEngine;

public class ViewPresenterMono<T, T2> : MonoBehaviour where T2 : ViewMono
{
    /// <summary>
    /// Each closed generic type has its own static field, so every presenter class keeps a separate
    /// Instance, set by the latest Awake.
    /// </summary>
    public static T Instance;

    public T2 ViewComponent;

    // Use this for initialization
    protected virtual void Awake()
    {
        ViewComponent = gameObject.GetComponent<T2>();
        Instance = GetComponent<T>();
        InitPanel();
    }

    protected virtual void Execute(ViewEvent ve,object o)
    {
        
    }

    protected virtual void InitPanel()
    {
        ViewComponent.OnSendMessage += Execute;
    }

    public virtual void ShowPanel()
    {
        ViewComponent.ShowPanel();
    }

    public virtual void HidePanel()
    {
        ViewComponent.HidePanel();
    }
}
