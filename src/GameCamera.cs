/*
 * Routes tap, drag and pinch gestures to the GameCameraMgr singleton after filtering them against
 * colliders hit by rays from the UI camera. Awake gets and configures the recognizers, assigns the
 * child scene and model cameras, subscribes the handlers and then wakes the manager. Start
 * installs a global touch filter that rejects touches on UI-layer colliders. LateUpdate and
 * OnDestroy pass through to the manager.
 */
using UnityEngine;

public class GameCamera : MonoBehaviour
{
    /// <summary>
    /// Taken from UICamera.currentCamera in InitCamera; while it is null every raycast check
    /// returns false, so the global filter rejects all touches.
    /// </summary>
    private UnityEngine.Camera _uiCamera;
    private static float _width = 0;
    private static float _height = 0;

    private ScreenRaycaster _screenRaycaster;
    private TapRecognizer _tapRecognizer;
    private DragRecognizer _dragRecognizer;
    private PinchRecognizer _pinchRecognizer;

    #region property
    public static UnityEngine.Camera SceneCamera { get; set; }
    public static UnityEngine.Camera ModelCamera { get; set; }

    private static float _radiusRatio = 2;
    /// <summary>
    /// Example: orthographicSize 10 and aspect 1.5 give height 20, width 20 * 1.5 * 2 = 60, and
    /// radius sqrt(400 + 3600) ≈ 63.2.
    /// </summary>
    public static float Radius
    {
        get
        {
            float height = SceneCamera.orthographicSize * _radiusRatio;
            float width = height * SceneCamera.aspect * _radiusRatio;
            return Mathf.Sqrt(Mathf.Pow(width, 2) + Mathf.Pow(height, 2));
        }
    }
    #endregion

    private void Awake()
    {
        // The order matters: recognizers must exist before they are configured and subscribed to,
        // and the static cameras are assigned before the manager's Awake runs.
        InitComponent();
        InitRecognizer();
        InitCamera();

        AddEvent();

        Singleton<GameCameraMgr>.Instance.Awake();
    }

    private void Start()
    {
        FingerGestures.GlobalTouchFilter = new FingerGestures.GlobalTouchFilterDelegate(FingerGestureShouldProcessTouch); 
    }

    private void LateUpdate()
    {
        Singleton<GameCameraMgr>.Instance.LateUpdate();
    }

    private void OnDestroy()
    {
        // Handlers are detached before the manager is torn down.
        RemoveEvent();
        Singleton<GameCameraMgr>.Instance.OnDestroy();
    }

    private void InitComponent()
    {
        _screenRaycaster = ComUtil.GetSafeComponent<ScreenRaycaster>(gameObject);
        _tapRecognizer = ComUtil.GetSafeComponent<TapRecognizer>(gameObject);
        _dragRecognizer = ComUtil.GetSafeComponent<DragRecognizer>(gameObject);
        _pinchRecognizer = ComUtil.GetSafeComponent<PinchRecognizer>(gameObject);

    }

    private void InitRecognizer()
    {
        // Tap and drag are exclusive and pinch keeps its default; all three deliver only through
        // OnGesture, and only the tap recognizer is given the raycaster.
        _tapRecognizer.IsExclusive = true;
        _dragRecognizer.IsExclusive = true;
        _tapRecognizer.UseSendMessage = false;
        _dragRecognizer.UseSendMessage = false;
        _pinchRecognizer.UseSendMessage = false;
        _tapRecognizer.Raycaster = _screenRaycaster;        
    }

    private void InitCamera()
    {
        UnityEngine.Camera sceneCamera = GetCamera("SceneCamera");
        UnityEngine.Camera modelCamera = GetCamera("ModelCamera");
        _uiCamera = UICamera.currentCamera;

        // If either camera is missing, neither static property is set and an error is logged.
        if (sceneCamera != null && modelCamera != null)
        {
            SceneCamera = sceneCamera;
            ModelCamera = modelCamera;
        }
        else
        {
            Debuger.LogError("SceneCamera & ModelCamera Not Find");
        }
    }

    private UnityEngine.Camera GetCamera(string cameraName)
    {
        // The cameras must be children whose names match exactly.
        Transform transform = this.transform.Find(cameraName);
        if (transform == null)
        {
            Debuger.Log("Can't Find Transform" + cameraName);
            return null;
        }
        return transform.GetComponent<UnityEngine.Camera>();
    }

    private void AddEvent()
    {
        _tapRecognizer.OnGesture += OnTapEvent;
        _dragRecognizer.OnGesture += OnDragEvent;
        _pinchRecognizer.OnGesture += OnPinchEvent;
    }

    private void RemoveEvent()
    {
        _tapRecognizer.OnGesture -= OnTapEvent;
        _dragRecognizer.OnGesture -= OnDragEvent;
        _pinchRecognizer.OnGesture -= OnPinchEvent;
    }

    private void OnTapEvent(TapGesture gesture)
    {
        // Passing true means a Guide-layer hit does not stop the tap, which goes on to the Place
        // check.
        if (IsUIEvent(gesture.Position, true))
        {
            return;
        }
		
        if (IsPlaceEvent(gesture.Position)) 
        {
            return;
        }

        Singleton<GameCameraMgr>.Instance.OnTapEvent(gesture);
    }

    private void OnDragEvent(DragGesture gesture)
    {
        // Drags are ignored entirely while the newbie guide is open and its view is shown.
        if (Singleton<NewbieGuideDataMgr>.Instance.IsOpenNewbieGuide
            && Singleton<NewbieGuideDataMgr>.Instance.IsNewbieGuideView)
        {
            return;
        }
        if (IsUIEvent(gesture.Position))
        {
            return;
        }
        Singleton<GameCameraMgr>.Instance.OnDragEvent(gesture);
    }

    private void OnPinchEvent(PinchGesture gesture)
    {
        if (IsUIEvent(gesture.Position))
        {
            return;
        }
		        
        if (IsPlaceEvent(gesture.Position)) 
        {
            return;
        }
		
        Singleton<GameCameraMgr>.Instance.OnPinchEvent(gesture);
    }

    private bool IsUIEvent(Vector3 position, bool isCheckGuide = false)
    {
        if (_uiCamera == null)
        {
            return false;
        }

        //检查点击点是否在新手引导区域里 
        Ray ray = _uiCamera.ScreenPointToRay(position);
        if (Physics.Raycast(ray, _uiCamera.farClipPlane, 1 << LayerMask.NameToLayer("Guide")))
        {
			return !isCheckGuide;	
        }
        return false;
    }
    
    private bool IsPlaceEvent(Vector3 position) 
	{
		if (_uiCamera == null) 
		{
			return false;
		}

		Ray ray = _uiCamera.ScreenPointToRay(position);
		// True when the ray hits any Place-layer collider within the far clip plane.
		return Physics.Raycast(ray, _uiCamera.farClipPlane, 1 << LayerMask.NameToLayer("Place")); 
	}

    private bool FingerGestureShouldProcessTouch(int fingerIndex,Vector2 position)
    {
        if (_uiCamera == null)
        {
            return false;
        }

        // Guide is tested first, so a guide collider over UI still lets the touch through;
        // UI-layer hits, triggers included, reject it, and everything else is processed.
        Ray ray = _uiCamera.ScreenPointToRay(position);
        //新手的操作过程允许FingerGesture 
        if (Physics.Raycast(ray, _uiCamera.farClipPlane, 1 << LayerMask.NameToLayer("Guide")))
        {
            return true;
        }
        //UI层不允许FingerGesture         
        if (Physics.Raycast(ray, _uiCamera.farClipPlane, 1 << LayerMask.NameToLayer("UI"), QueryTriggerInteraction.Collide))
        {
            return false;
        }
        return true;
    }

}
