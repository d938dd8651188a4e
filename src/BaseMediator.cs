/*
 * Generic base for mediators that sets each one's registration name to its class name and gives
 * static typed access to the registered instance and to its MonoBehaviour view. SubMediator is the
 * concrete mediator type and SubWindow is the component held in ViewComponent.
 */
using PureMVC.Patterns.Mediator;

public class BaseMediator<SubMediator, SubWindow> : Mediator
    where SubMediator : Mediator
    where SubWindow : UnityEngine.MonoBehaviour
{
    /// <summary>
    /// The name is the class name without its namespace, and AppFacade.RemoveCityMediator removes
    /// mediators by this same name.
    /// </summary>
    public static readonly string NAME = typeof(SubMediator).Name;
    protected const string PreClose = UIBase.PreClose;
    private static SubMediator _mediator = null;
    public BaseMediator(object viewComponent = null)
        : base(BaseMediator<SubMediator, SubWindow>.NAME, viewComponent)
    {
    }

    /// <summary>
    /// Looks the mediator up in AppFacade once and caches it in a static field, one per closed
    /// generic type. A failed lookup logs an error and returns null without caching, so the next
    /// read tries again. A successful lookup stays cached even if that mediator is later removed
    /// and a new one registered.
    /// </summary>
    public static SubMediator Instance
    {
        get
        {
            if (_mediator == null)
            {
                _mediator = AppFacade.Instance.RetrieveMediator(BaseMediator<SubMediator, SubWindow>.NAME) as SubMediator;
                if (_mediator == null)
                {
                    Debuger.LogError(BaseMediator<SubMediator, SubWindow>.NAME + " Is Null");
                }
            }

            return _mediator;
        }
    }

    private SubWindow _view;
    /// <summary>
    /// The getter casts ViewComponent lazily and gets null if it holds another type. The setter
    /// writes both fields so they stay in step.
    /// </summary>
    public SubWindow View
    {
        get
        {
            if (_view == null && ViewComponent != null)
            {
                _view = ViewComponent as SubWindow;
            }

            return _view;
        }

        set
        {
            _view = value;
            ViewComponent = _view;
        }
    }
}
