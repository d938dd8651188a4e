/*
 * Moves the object horizontally to 30% of the camera's x while the camera slides, so it scrolls
 * slower than the camera.
 */
using UnityEngine;

public class SkyMark : MonoBehaviour
{
    const float limitLeft = -8.4f;
    const float limitRight = 8.4f;

    private Vector3 newPosition = Vector3.zero;

    private void Awake()
    {
        // Subscribed in Awake and removed in OnDestroy so the camera singleton keeps no handler
        // for a destroyed object.
        Singleton<GameCameraMgr>.Instance.OnSlideIngEvent += CameraMove;
    }

    private void OnDestroy()
    {
        Singleton<GameCameraMgr>.Instance.OnSlideIngEvent -= CameraMove;
    }

    private void CameraMove(Vector3 cameraPosition, Vector3 position)
    {
        float newX = cameraPosition.x * 0.3f;
        // Outside ±8.4 the update is skipped rather than clamped: camera x 30 gives 9, so the mark
        // stays where it last was.
        if (newX < limitLeft || newX > limitRight)
        {
            return;
        }

        newPosition = transform.position;
        newPosition.x = newX;
        transform.position = newPosition;
    }
}
