/*
 * Moves and zooms the orthographic scene camera in response to tap, drag and pinch gestures,
 * adding inertia after a drag, smoothed moves to a target, following a transform, and a zoom range
 * that a pinch may briefly overshoot. Gesture handlers only record deltas and flags; LateUpdate
 * then applies zoom, then movement, then pulls an idle camera back inside the boundary. The
 * per-frame moves and the public move methods go through SetCameraPosition or LookAtFollow, which
 * keep a model camera's height in step with the scene camera, and SetCameraSize keeps both
 * cameras' sizes equal. Awake must run first, and LateUpdate does nothing until Init or a
 * world-map method sets _isInit.
 */
using UnityEngine;
using LitJson;
using System;

public class GameCameraMgr : Singleton<GameCameraMgr>
{
	/// <summary>
	/// One-shot callback for the end of a move started by MoveToBuilding; OnBuildMoveEnd invokes it
	/// and then clears it.
	/// </summary>
	public Action OnBuildMoveEndEvent;
    #region New
    /// <summary>
    /// Kind of the most recent gesture; UpdateMove advances inertia or a focus move only while this
    /// is Drag, which is why SetTargetPosition sets it for focus moves.
    /// </summary>
    private TouchAction _lastAction;
    private Transform _cacheSceneTrans;
    private Transform _cacheModelTrans;
    private bool _isInit;
    private bool _gestureEvent;

    // camera area
    private bool _useBoundary;
    /// <summary>
    /// World rectangle the scene camera's view should stay inside; only
    /// RebuildCameraPositionBoundary reads it.
    /// </summary>
    private Rect _boundary = new Rect();
    /// <summary>
    /// _outerBound shrunk by CameraArgs.BoundBuffer on each side; when the idle camera centre
    /// leaves it, LateUpdate starts a smooth move back.
    /// </summary>
    private Rect _innerBound = new Rect();
    /// <summary>
    /// Allowed range for the camera centre: _boundary shrunk by the visible half-width and
    /// half-height, so the view edge cannot pass the boundary edge; every boundary clamp uses this
    /// rect.
    /// </summary>
    private Rect _outerBound = new Rect();
    /// <summary>
    /// Together with _lastCenterPos this backs IsOutRange; after a true result the centre is
    /// rebased at the next check or slide end.
    /// </summary>
    private bool _isOutRange;
    private Vector3 _lastCenterPos = Vector3.zero;

    // camera move
    private bool _isDrag;
    private bool _isInertiaMove;
    private bool _isFocusMove;
    private bool _lockInput;
    private bool _chatFocus;

    private Vector3 _targetPosition = Vector3.zero;
    private Vector3 _lastDragPosition = Vector3.zero;
    private Vector3 _curDragPosition = Vector3.zero;
    private Plane _xyPlane;
    /// <summary>
    /// World displacement per screen pixel on each axis at _originZoom, stored negated so the scene
    /// moves along with the finger; set by MeasureUnit.
    /// </summary>
    private Vector3 _moveUnit = Vector3.zero;
    /// <summary>
    /// Camera position at the end of the previous drag frame; _cameraVelocity is the SmoothDamp
    /// velocity shared by drag smoothing and focus moves.
    /// </summary>
    private Vector3 _cameraPreviousDrag = Vector3.zero;
    private Vector3 _cameraVelocity = Vector3.zero;

    // camera zoom
    private bool _isPinch;
    /// <summary>
    /// Size the cameras ease toward; a pinch clamps it to the buffer range, and UpdateZoom clamps
    /// it to the real limits whenever no pinch is active.
    /// </summary>
    private float _targetZoom;
    /// <summary>
    /// Size at which _moveUnit was measured; drag deltas are scaled by the current size divided by
    /// this.
    /// </summary>
    private float _originZoom;
    private float _zoomVelocity;

    // build_move to build_leave
    private Vector3 _oldPosition = Vector3.zero;
    private float _oldZoomSize;

    public Transform FollowTrans { get; set; }
    public Vector3 FollowOffset { get; set; }

    // event
    public event Action<Vector2, Transform> OnClickEvent;
    public event Action<Vector3, Vector3> OnSlideBgnEvent;
    public event Action<Vector3, Vector3> OnSlideIngEvent;
    public event Action<Vector3, Vector3> OnSlideEndEvent;
    public event Action OnUpdateEvent;

    #region Prop
    public bool IsTransition
    {
        get { return _isInertiaMove || _isFocusMove; }
    }

    public bool IsInertiaMoving
    {
        get
        {
            return _isInertiaMove;
        }
        set
        {
            // Assigns the flag and, only when it is set to true, clears focus movement; the focus
            // setter does the reverse, so these setters never leave both running.
            if (_isInertiaMove = value)
            {
                _isFocusMove = false;
            }
        }
    }

    public bool IsFocusMoving
    {
        get
        {
            return _isFocusMove;
        }
        set
        {
            if (_isFocusMove = value)
            {
                _isInertiaMove = false;
            }
        }
    }

    public bool LockInput
    {
        set
        {
            _lockInput = value;
            LockGesture(_lockInput || _chatFocus);
        }
    }

    public Rect Boundary
    {
        get { return _boundary; }
        set
        {
            // Both bounds depend on the current orthographic size, so they are recomputed here and
            // again whenever UpdateZoom changes the size.
            _boundary = value;
            RebuildCameraPositionBoundary();
        }
    }
    #endregion

    #region Life Cycle
    public void Awake()
    {
        _lastAction = TouchAction.None;
        _cacheSceneTrans = GameCamera.SceneCamera.transform;
        _cacheModelTrans = GameCamera.ModelCamera.transform;
        _lastCenterPos = _cacheSceneTrans.position;
        _xyPlane = new Plane(Vector3.back, Vector3.zero);
        _chatFocus = false;
        LockInput = false;
        MeasureUnit();
    }

    public void Init()
    {
        // Boundary is assigned before the zoom limits, so its bounds use the camera's current size
        // until UpdateZoom next changes it.
        if (SceneMgr.Instance.CurrSceneType == SceneType.City)
        {
            _useBoundary = true;

			Boundary = new Rect(-17.5f, -10.24f, 35f, 20.48f);
			CameraArgs.DefaultZoomSize = 6f;
			CameraArgs.MaxZoomSize = 7.5f;
			CameraArgs.MinZoomSize = 2.5f;
        }
        else if (SceneMgr.Instance.CurrSceneType == SceneType.Map)
        {
            
			_useBoundary = false;
            
			CameraArgs.DefaultZoomSize = 3.6f;
			CameraArgs.MaxZoomSize = 4.5f;
			CameraArgs.MinZoomSize = 2.7f;

            if (null != _cacheSceneTrans)
            {
               
                Vector3 pos = _cacheSceneTrans.position;
                // Places the model camera 24 units below the scene camera on y; later moves keep
                // it in step through SceneToModelPos.
                _cacheModelTrans.position = pos - new Vector3(0, 24, 0);
            }
            else
            {
                Debuger.LogWarning("GameCameraMgr Init _cacheSceneTrans is null");
            }
        }
        else if (SceneMgr.Instance.CurrSceneType == SceneType.PVEStage)
        {
            // Destroying the drag and pinch recognizers on the main camera's parent removes drag
            // and pinch input in this scene; the zoom limits keep their earlier values.
            Transform sceneTrans = GameObject.FindGameObjectWithTag("MainCamera").transform.parent;
            GameObject.Destroy(sceneTrans.GetComponent<DragRecognizer>());
            GameObject.Destroy(sceneTrans.GetComponent<PinchRecognizer>());
        }

        _targetZoom = Mathf.Clamp(CameraArgs.DefaultZoomSize, CameraArgs.MinZoomSize, CameraArgs.MaxZoomSize);
        _isInit = true;
    }

    /// <summary>
    /// 开启世界地图窗口
    /// </summary>
    public void OpenWorldMapWindow(Vector3 pos, Vector2 size)
    {
        _useBoundary = true;
        // Rect built from centre and size, e.g. pos (10, 5) and size (20, 8) give x 0..20 and y
        // 1..9.
        Boundary = new Rect(pos.x - size.x / 2, pos.y - size.y / 2, size.x, size.y);
        CameraArgs.DefaultZoomSize = 3.6f;
        CameraArgs.MaxZoomSize = 4.5f;
        CameraArgs.MinZoomSize = 2.7f;
        _targetZoom = Mathf.Clamp(CameraArgs.DefaultZoomSize, CameraArgs.MinZoomSize, CameraArgs.MaxZoomSize);
        _isInit = true;
    }

    /// <summary>
    /// 关闭世界地图窗口
    /// </summary>
    public void CloseWorldMapWindow()
    {
        _useBoundary = false;
        CameraArgs.DefaultZoomSize = 3.6f;
        CameraArgs.MaxZoomSize = 4.5f;
        CameraArgs.MinZoomSize = 2.7f;

        Vector3 pos = _cacheSceneTrans.position;
        _cacheModelTrans.position = pos - new Vector3(0, 24, 0);

        _targetZoom = Mathf.Clamp(CameraArgs.DefaultZoomSize, CameraArgs.MinZoomSize, CameraArgs.MaxZoomSize);
        _isInit = true;
    }

    public override void OnDestroy()
    {
        _isInit = false;
        _chatFocus = false;
        LockInput = false;
        _isInertiaMove = false;
        _isFocusMove = false;
        _lastAction = TouchAction.None;
        _cacheSceneTrans = null;
        _cacheModelTrans = null;
        base.OnDestroy();
    }

    /// <summary>
    /// Casts rays through screen pixels (0,0) and (1,1) onto the z = 0 plane; their world
    /// difference, negated, becomes _moveUnit. If either ray misses the plane, _moveUnit keeps its
    /// previous value, zero at first, and drags then move nothing.
    /// </summary>
    private void MeasureUnit()
    {
        Camera camera = GameCamera.SceneCamera;
        float rayDistance = 0f;
        float xUnit = 0f;
        Ray rayOrigin = camera.ScreenPointToRay(new Vector2(0, 0));
        Ray rayOneRight = camera.ScreenPointToRay(new Vector2(1, 1));
        if (_xyPlane.Raycast(rayOrigin, out rayDistance) && _xyPlane.Raycast(rayOneRight, out xUnit))
        {
            Vector3 origin = rayOrigin.origin + rayOrigin.direction * rayDistance;
            Vector3 move = rayOneRight.origin + rayOneRight.direction * xUnit - origin;
            _moveUnit.x = -move.x;
            _moveUnit.y = -move.y;
        }
        _originZoom = camera.orthographicSize;
    }
    #endregion

    #region Touch Event

    // 点击
    public void OnTapEvent(TapGesture gesture)
    {
        // A tap during inertia or a focus move that followed a drag stops that motion and reports
        // the slide as ended before the click goes out.
        if (_lastAction == TouchAction.Drag && IsTransition)
        {
            ClearTransition();
            OnSlideEnd();
        }

        GameObject obj = gesture.Raycast.GameObject;
        Transform target = obj ? obj.transform : null;
        _lastAction = TouchAction.Tap;

        if (null != OnClickEvent)
        {
            OnClickEvent(gesture.Position, target);
        }
    }

    // 拖动
    public void OnDragEvent(DragGesture gesture)
    {
        if (!_isPinch)
        {
            if (gesture.Phase == ContinuousGesturePhase.Started)
            {
                _lastAction = TouchAction.Drag;
                _isDrag = true;
                ClearTransition();
                _cameraPreviousDrag = _cacheSceneTrans.position;
                _lastDragPosition = Vector3.zero;
                OnSlideBgn();
            }
            else if (gesture.Phase == ContinuousGesturePhase.Updated)
            {
                Vector3 target = _cacheSceneTrans.position;
                float zoomSize = GameCamera.SceneCamera.orthographicSize;
                // Converts the screen delta to a world delta scaled by zoom, e.g. DeltaMove.x 50,
                // _moveUnit.x -0.01, size 3 and _originZoom 6 give -0.25; on release this delta is
                // reused as the inertia step.
                _curDragPosition.x = gesture.DeltaMove.x * _moveUnit.x * zoomSize / _originZoom;
                _curDragPosition.y = gesture.DeltaMove.y * _moveUnit.y * zoomSize / _originZoom;
                target.x += _curDragPosition.x;
                target.y += _curDragPosition.y;
                SetCameraPosition(target);
            }
            else if (gesture.Phase == ContinuousGesturePhase.Ended)
            {
                _isDrag = false;
                // On release the last frame's delta becomes the inertia step if its squared length
                // is over 0.001; otherwise the running average is used if over 0.1, and a slower
                // release just ends the slide.
                if (_curDragPosition.sqrMagnitude > 0.001f)
                {
                    IsInertiaMoving = true;
                }
                else if (_lastDragPosition.sqrMagnitude > 0.1f)
                {
                    _curDragPosition = _lastDragPosition;
                    IsInertiaMoving = true;
                }
                else
                {
                    OnSlideEnd();
                }
            }
        }
    }

    // 缩放
    public void OnPinchEvent(PinchGesture gesture)
    {
        if (gesture.Phase == ContinuousGesturePhase.Started)
        {
            _lastAction = TouchAction.Pinch;
            _isPinch = true;
        }
        else if (_isPinch && gesture.Phase == ContinuousGesturePhase.Ended)
        {
            _isPinch = false;
        }
        else if (_isPinch && gesture.Phase == ContinuousGesturePhase.Updated)
        {
            // A positive Delta lowers the target size, e.g. Delta 20 subtracts 1.0; the buffer
            // range lets a pinch pass the limits, and UpdateZoom pulls the size back once the
            // pinch ends.
            _targetZoom = Mathf.Clamp(_targetZoom - gesture.Delta * 0.05f, CameraArgs.MinZoomBuffer, CameraArgs.MaxZoomBuffer);
        }
    }
    #endregion

    #region Camera Move
    /// <summary>
    /// Zoom runs before movement so that movement clamps against bounds rebuilt for this frame's
    /// size.
    /// </summary>
    public void LateUpdate()
    {
        if (!_isInit)
        {
            return;
        }

        UpdateZoom();
        UpdateMove();

        // Once nothing is moving and the centre lies outside the inner bound, a smooth move to the
        // position clamped into that bound starts without locking input.
        if (_useBoundary && !_isDrag && !_isPinch && !IsTransition && !ComUtil.IsInRect(_cacheSceneTrans.position, _innerBound))
        {
            Debuger.Log("LateUpdate IsInRect= false");
            Vector3 target = ComUtil.ClampWithRect(_cacheSceneTrans.position, _innerBound);
            SetTargetPosition(target, true, false);
        }

        if (null != OnUpdateEvent)
        {
            OnUpdateEvent();
        }
    }

    private void UpdateZoom()
    {
        if (!_isPinch)
        {
            _targetZoom = Mathf.Clamp(_targetZoom, CameraArgs.MinZoomSize, CameraArgs.MaxZoomSize);
        }

        float oldSize = GameCamera.SceneCamera.orthographicSize;
        float zoomSmoothFactor = CameraArgs.ZoomSmoothFactor;
        // When the size is past a limit and heading back toward the target, the spring-back uses
        // BufferSmoothFactor instead of ZoomSmoothFactor.
        if ((oldSize > CameraArgs.MaxZoomSize && oldSize > _targetZoom) || (oldSize < CameraArgs.MinZoomSize && oldSize < _targetZoom))
        {
            zoomSmoothFactor = CameraArgs.BufferSmoothFactor;
        }
        if (zoomSmoothFactor > 0)
        {
            float tempSize = Mathf.SmoothDamp(oldSize, _targetZoom, ref _zoomVelocity, zoomSmoothFactor, CameraArgs.ZoomSpeed);
            SetCameraSize(tempSize);
        }
        else
        {
            SetCameraSize(_targetZoom);
        }

        // A size change alters the visible half-extents, so the bounds are rebuilt and the target
        // of a running transition is pulled into the new outer bound.
        if (!Mathf.Approximately(oldSize, GameCamera.SceneCamera.orthographicSize))
        {
            RebuildCameraPositionBoundary();
            if (IsTransition && _useBoundary)
            {
                _targetPosition = ComUtil.ClampWithRect(_targetPosition, _outerBound);
            }
        }
    }

    private void UpdateMove()
    {
        if (_lastAction == TouchAction.Drag && IsTransition)
        {
            if (_isInertiaMove)
            {
                Vector3 target = _cacheSceneTrans.position;
                target.x += _curDragPosition.x;
                target.y += _curDragPosition.y;
                // Inertia decays geometrically: with factor 0.9 a step of 0.5 becomes 0.45, then
                // 0.405, and so on, until its squared length drops below 0.001, about 0.032 long.
                _curDragPosition.x *= CameraArgs.InertiaSmoothFactor;
                _curDragPosition.y *= CameraArgs.InertiaSmoothFactor;
                SetCameraPosition(target);
                if (_curDragPosition.sqrMagnitude < 0.001f)
                {
                    IsInertiaMoving = false;
                    OnSlideEnd();
                }
            }
            else if (_isFocusMove)
            {
                if (CameraArgs.FocusSmoothFactor > 0f)
                {
                    Vector3 tempPos = Vector3.SmoothDamp(_cacheSceneTrans.position, _targetPosition, ref _cameraVelocity, CameraArgs.FocusSmoothFactor);
                    SetCameraPosition(tempPos);
                }
                else
                {
                    SetCameraPosition(_targetPosition);
                }
                // Arriving within about 0.032 units ends the focus move, unlocks input, reports
                // the slide end and fires any pending move callback.
                if ((_targetPosition - _cacheSceneTrans.position).sqrMagnitude < 0.001f)
                {
                    _isFocusMove = false;
                    LockInput = false;
                    OnSlideEnd();
                    OnBuildMoveEnd();
                }
            }
        }
        else if (FollowTrans != null)
        {
            LookAtFollow();
        }

        // During a drag the camera eases from last frame's position toward the raw drag position,
        // so it trails the finger slightly.
        if (_isDrag && CameraArgs.DragSmoothFactor > 0)
        {
            Vector3 tempPos = Vector3.SmoothDamp(_cameraPreviousDrag, _cacheSceneTrans.position, ref _cameraVelocity, CameraArgs.DragSmoothFactor);
            SetCameraPosition(tempPos);
            _cameraPreviousDrag = _cacheSceneTrans.position;
        }
        
        if (_useBoundary)
        {
            Vector3 temp = _cacheSceneTrans.position;
            temp = ComUtil.ClampWithRect(temp, _outerBound);
            if (_cacheSceneTrans.position != temp)
            {
                SetCameraPosition(temp, false);
            }
        }
        // Averages with the previous value each frame, e.g. 0 and 0.4 give 0.2, and the value
        // halves on every frame the delta is zero; OnDragEvent falls back to it on release.
        _lastDragPosition = (_curDragPosition + _lastDragPosition) / 2f;
    }

    /// <summary>
    /// Keeps the camera's z, and clamps to the outer bound when boundaries apply. A smooth move
    /// fires slide begin, may lock input until UpdateMove reports arrival, and marks the action as
    /// Drag so UpdateMove runs it; an instant move jumps with no slide event.
    /// </summary>
    public void SetTargetPosition(Vector3 inTarget, bool isSmoothTranslation, bool lockInput = true)
    {
        inTarget.z = _cacheSceneTrans.position.z;
        if (_useBoundary)
        {
            _targetPosition = ComUtil.ClampWithRect(inTarget, _outerBound);
        }
        else
        {
            _targetPosition = inTarget;
        }
        IsFocusMoving = isSmoothTranslation;
        if (IsFocusMoving)
        {
            OnSlideBgn();
            LockInput = lockInput;
            _lastAction = TouchAction.Drag;
        }
        else
        {
           SetCameraPosition(_targetPosition, false);
        }
    }

    /// <summary>
    /// For example, the City boundary at size 6 on a 1920x1080 screen gives a half-width of 10.67,
    /// so the centre's x range is -6.83..6.83 and its y range -4.24..4.24.
    /// </summary>
    private void RebuildCameraPositionBoundary()
    {
        float height = GameCamera.SceneCamera.orthographicSize;
        float width = height * Screen.width / Screen.height;

        _outerBound.xMin = _boundary.xMin + width;
        _outerBound.xMax = _boundary.xMax - width;
        _outerBound.yMin = _boundary.yMin + height;
        _outerBound.yMax = _boundary.yMax - height;

        _innerBound = _outerBound;
        _innerBound.xMin += CameraArgs.BoundBuffer;
        _innerBound.xMax -= CameraArgs.BoundBuffer;
        _innerBound.yMin += CameraArgs.BoundBuffer;
        _innerBound.yMax -= CameraArgs.BoundBuffer;
    }

    public void ClearTransition()
    {
        _isFocusMove = false;         
        _isInertiaMove = false;
    }

    /// <summary>
    /// Moves the model y by sqrt(2) times the target's y offset from the scene camera, e.g. scene y
    /// 0, model y -24 and target y 1 give model y about -22.59.
    /// </summary>
    private Vector3 SceneToModelPos(Vector3 position)
    {
        float posY = (position.y - _cacheSceneTrans.position.y) * ConstUtil.Sqrt2 + _cacheModelTrans.position.y;
        return new Vector3(position.x, posY, position.z);
    }

    private void SetCameraPosition(Vector3 position, bool isEvent = true)
    {
        if (_useBoundary)
        {
            position = ComUtil.ClampWithRect(position, _outerBound);
        }
        // The model camera must move first, because SceneToModelPos measures from the scene
        // camera's current position.
        _cacheModelTrans.position = SceneToModelPos(position);
        _cacheSceneTrans.position = position;

        if (isEvent)
        {
            OnSlideIng();
        }
    }

    private void SetCameraSize(float size)
    {
        GameCamera.SceneCamera.orthographicSize = size;
        GameCamera.ModelCamera.orthographicSize = size;
    }

    /// <summary>
    /// Snaps to FollowTrans plus FollowOffset at the current z, with no boundary clamp and no slide
    /// event; the model camera again moves first.
    /// </summary>
    private void LookAtFollow()
    {
        Vector3 target = FollowTrans.position + FollowOffset;
        target.z = _cacheSceneTrans.position.z;
        _cacheModelTrans.position = SceneToModelPos(target);
        _cacheSceneTrans.position = target;
    }

    private void OnSlideBgn()
    {
        if (null != OnSlideBgnEvent)
        {
            OnSlideBgnEvent(_cacheSceneTrans.position, _cacheModelTrans.position);
        }
    }

    private void OnSlideIng()
    {
        if (null != OnSlideIngEvent)
        {
            OnSlideIngEvent(_cacheSceneTrans.position, _cacheModelTrans.position);
        }
    }

    private void OnSlideEnd()
    {
        // If the last IsOutRange check returned true, the range centre is rebased to where the
        // slide ended.
        if (_isOutRange)
        {
            _lastCenterPos = _cacheSceneTrans.position;
            _isOutRange = false;
        }
        if (null != OnSlideEndEvent)
        {
            OnSlideEndEvent(_cacheSceneTrans.position, _cacheModelTrans.position);
        }
    }

	void OnBuildMoveEnd()
	{
		if( null != OnBuildMoveEndEvent )
		{
			OnBuildMoveEndEvent();
			// Cleared after invoking, so each registered callback runs at most once.
			OnBuildMoveEndEvent = null;
		}
	}

    #endregion

    #region Outside Call

    public Vector3 WorldPosToUIPos( Vector3 pos )
    {
        Vector3 screenPos = GameCamera.SceneCamera.WorldToScreenPoint(pos);
        Vector3 uiPos = UICamera.currentCamera.ScreenToWorldPoint(screenPos);
        uiPos.z = 0f;
        return uiPos;
    }


    public Vector3 ScreenPosToWorldPos(Vector3 pos)
    {
        Vector3 worldPos = GameCamera.SceneCamera.ScreenToWorldPoint(pos);
        return worldPos;
     }


    /// <summary>
    /// Ratio of the default size to the current size, e.g. default 6 at size 3 gives a scale of 2.
    /// </summary>
    public Vector3 SizeToUIScale()
    {
        return Vector3.one * (CameraArgs.DefaultZoomSize / GameCamera.SceneCamera.orthographicSize);
    }

    /// <summary>
    /// Does nothing unless inertia or a focus move is running; the input lock is left unchanged.
    /// </summary>
    public void StopSlideMove()
    {
        if (!IsTransition)
            return;
        // 结束所有摄像机动作
        _lastAction = TouchAction.None;
        _isDrag = false;
        _isInertiaMove = false;
        _isFocusMove = false;
    }

    /// <summary>
    /// Jumps with no easing to 0.8 units below the point, with boundaries off, and halves the
    /// target size, which UpdateZoom still clamps, e.g. the map default 3.6 halves to 1.8 and is
    /// raised to the 2.7 minimum.
    /// </summary>
    public void LookAtBuilding(Vector3 position)
    {
        StopSlideMove();
        _useBoundary = false;
        Vector3 target = new Vector3(position.x, position.y - 0.8f, _cacheSceneTrans.position.z);

        _targetZoom = CameraArgs.DefaultZoomSize * 0.5f;
        _oldPosition = _cacheSceneTrans.position;
        _oldZoomSize = GameCamera.SceneCamera.orthographicSize;
        SetCameraPosition(target, false);
    }

    /// <summary>
    /// Turns boundaries back on, then eases back to the position LookAtBuilding saved, at the
    /// default size, without locking input.
    /// </summary>
    public void RollBackBuilding()
    {
        _useBoundary = true;
        SetTargetPosition(_oldPosition, true, false);
        _targetZoom = CameraArgs.DefaultZoomSize;
    }

    public void MoveToBuilding(Vector3 position, bool isSmoothTranslation = true, Action moveEndEvent = null)
    {
        StopSlideMove();
        SetTargetPosition(position, isSmoothTranslation, false);
        _targetZoom = CameraArgs.DefaultZoomSize;
        // Set after SetTargetPosition; with an instant move the callback runs at once.
        OnBuildMoveEndEvent = moveEndEvent;
        if (!isSmoothTranslation)
        {
            OnBuildMoveEnd();
        }
    }

    public void MoveCityCamera(Vector3 position, float size)
    {
        StopSlideMove();
        SetTargetPosition(position, false, false);
        _targetZoom = size;
    }

    public void JumpToPosition(Vector3 position)
    {
        StopSlideMove();
        SetTargetPosition(position, false, false);
        _targetZoom = CameraArgs.DefaultZoomSize;
    }

    /// <summary>
    /// A true result is remembered, and the next call or slide end first rebases the centre to the
    /// current position. Only x and y are compared, e.g. Radius 10 and a distance of 6 give true.
    /// </summary>
    public bool IsOutRange()
    {
        if (_isOutRange)
        {
            _lastCenterPos = _cacheSceneTrans.position;
            _isOutRange = false;
        }
        float dis = Vector2.Distance(_cacheSceneTrans.position, _lastCenterPos);
        _isOutRange = dis > GameCamera.Radius * 0.5f;
        return _isOutRange;
    }

    public bool IsVisablePointToPoint(Vector2 point, float ratio = 1f)
    {
        float dis = Vector2.Distance(_cacheSceneTrans.position, point);
        return dis < GameCamera.Radius * ratio;
    }
    #endregion

    #region Private
    /// <summary>
    /// Locking clears drag and pinch state so that a held gesture stops driving the camera;
    /// unlocking only raises the flag.
    /// </summary>
    private void LockGesture(bool inLock)
    {
        if (inLock)
        {
            if (_gestureEvent)
            {
                _gestureEvent = false;
                _isDrag = false;
                _isPinch = false;
            }
        }
        else
        {
            if (!_gestureEvent)
            {
                _gestureEvent = true;
            }
        }
    }
    #endregion
    #endregion
}
