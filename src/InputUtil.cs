/*
 * Reads the first pointer in a platform-neutral way: in the Windows editor the left mouse button
 * and mouse position stand in for touch, elsewhere only the first touch is read. Down and up
 * results hold only in the frame they happen, so they must be polled each frame.
 */
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// 根据平台封装了Touch和UICamera
/// 解决了在PC下面调试touch问题
/// 
/// </summary>
public class InputUtil
{
	public static bool IsUIfocus()
	{
		if (Application.platform == RuntimePlatform.WindowsEditor)
		{
			return EventSystem.current.IsPointerOverGameObject();
		}
		else
		{
			if (Input.touchCount > 0)
			{
				return EventSystem.current.IsPointerOverGameObject(Input.GetTouch(0).fingerId);
			}
			else
			{
				return false;
			}
		}
	}
	
	public static bool HasTouchDown()
	{
		if (Application.platform == RuntimePlatform.WindowsEditor)
		{
			return Input.GetMouseButtonDown(0);
		}

		if (Input.touchCount > 0)
		{
			return Input.GetTouch(0).phase == TouchPhase.Began;
		}
		else
		{
			return false;
		}
	}
	
	public static bool HasTouchUp()
	{
		if (Application.platform == RuntimePlatform.WindowsEditor)
		{
			return Input.GetMouseButtonUp(0);
		}
		
		if (Input.touchCount > 0)
		{
			return Input.GetTouch(0).phase == TouchPhase.Ended;
		}
		else
		{
			return false;
		}
	}
	
	public static int GetTouchCount()
	{
		if (Application.platform == RuntimePlatform.WindowsEditor)
		{			
			// In the editor this is 1 only in the frame the left button is released, not while it
			// is held.
			return Input.GetMouseButtonUp(0) ? 1 : 0;
		}
		return Input.touchCount;
	}
	
	public static Vector3 GetTouchPos()
	{
		if (Application.platform == RuntimePlatform.WindowsEditor)
		{			
			return Input.mousePosition;
		}
		else
		{
			if (Input.touchCount > 0)
			{
				return Input.GetTouch(0).position;
			}
			else
			{
				return Vector3.zero;
			}
		}
	}
}
