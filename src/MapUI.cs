/*
 * Pinch zoom for the map. Each frame with two or more touches, the change in distance between the
 * first two touches scales this object uniformly, clamped between min and max.
 */
using UnityEngine;

public class MapUI : MonoBehaviour {

	private Touch oldTouch1;    //上次触摸点1(手指1)  
    private Touch oldTouch2;    //上次触摸点2(手指2)  
    /// <summary>
    /// Scale limits, applied to all three axes together.
    /// </summary>
    private float min = 1;
    private float max = 1.6f;

	//缩放  
    void Update()
    {
        //没有触摸或者单点触摸return
        if (Input.touchCount <= 1)
            return;
        //多点触摸, 放大缩小  
        Touch newTouch1 = Input.GetTouch(0);
        Touch newTouch2 = Input.GetTouch(1);
 
        //第2点刚开始接触屏幕, 只记录，不做处理  
        if (newTouch2.phase == TouchPhase.Began)
        {
            oldTouch2 = newTouch2;
            oldTouch1 = newTouch1;
            // Returning here stops the first frame of a pinch from comparing against touches
            // stored from an earlier gesture.
            return;
        }
 
        //计算老的两点距离和新的两点间距离，变大要放大模型，变小要缩放模型  
        float oldDistance = Vector2.Distance(oldTouch1.position, oldTouch2.position);
        float newDistance = Vector2.Distance(newTouch1.position, newTouch2.position);
 
        //两个距离之差，为正表示放大手势， 为负表示缩小手势  
        float offset = newDistance - oldDistance;
 
        //放大因子， 一个像素按 0.01倍来算(100可调整)  
        float scaleFactor = offset / 100f;
		Vector3 temp = transform.localScale;
		Vector3 localScale = new Vector3(temp.x + scaleFactor, temp.y + scaleFactor, temp.z + scaleFactor);
 
		// All three components are tested together; since every axis gets the same factor, a
		// uniform scale crosses a limit on all axes in the same frame. Example: at scale 1.5,
		// fingers moving 20 pixels farther apart give 1.7, which is clamped to 1.6.
		if (localScale.x > max && localScale.y > max && localScale.z > max) {
			localScale = max * Vector3.one;
		}
		else if (localScale.x < min && localScale.y < min && localScale.z < min) {
			localScale = min * Vector3.one;
		}

        //在什么基础上放大和缩小  
		transform.localScale = localScale;
 
        //记住最新的触摸点，下次使用  
        oldTouch1 = newTouch1;
        oldTouch2 = newTouch2;
    }
}
