/*
 * Re-anchors a UI element to one screen corner. Its distance from that corner in a fixed 480 by
 * 800 layout centred on the origin is measured, then reapplied from the matching corner of the
 * tk2d camera's visible extents. This runs in Awake unless BAwakeSetPos is cleared, in which case
 * a caller invokes SetLayOutPos.
 */
using UnityEngine;

public class LayoutBorder : MonoBehaviour {

    //标记方向
    public enum Direction {
        TopLeft, TopRight, ButtomLeft, ButtomRight
    }

    public Direction direciton;

    //是否自己开始时就开始设置自身的位置
    public bool BAwakeSetPos = true;

    /// <summary>
    /// Corners of the reference layout that the element's position was authored against.
    /// </summary>
    Vector3 origLeftButtom = new Vector3(-240, -400, 0);
    Vector3 origRightTop = new Vector3(240, 400, 0);
    
    private void Awake(){
        if (BAwakeSetPos){
            SetLayOutPos();
        }
    }

    //设置自身位置
    public void SetLayOutPos(){
		Vector3 leftbuttomWorldPos = new Vector3(tk2dCamera.Instance.ScreenExtents.xMin, tk2dCamera.Instance.ScreenExtents.yMin, 0);
        Vector3 rightTopWorldPos = new Vector3(tk2dCamera.Instance.ScreenExtents.xMax, tk2dCamera.Instance. ScreenExtents.yMax, 0);

        float x = 0;
        float y = 0;
        Vector3 pos = transform.position;
        switch (direciton){
            case Direction.TopLeft:
                // For example, TopLeft at (-200, 350) gives offsets of 40 and 50, which place the
                // element at xMin + 40 and yMax - 50.
                x = Mathf.Abs(pos.x - origLeftButtom.x);
                y = Mathf.Abs(pos.y - origRightTop.y);
                pos.x = leftbuttomWorldPos.x + x;
                pos.y = rightTopWorldPos.y - y;
                break;

            case Direction.TopRight:
                x = Mathf.Abs(pos.x - origRightTop.x);
                y = Mathf.Abs(pos.y - origRightTop.y);
                pos.x = rightTopWorldPos.x - x;
                pos.y = rightTopWorldPos.y - y;
                break;

            case Direction.ButtomLeft:
                x = Mathf.Abs(pos.x - origLeftButtom.x);
                y = Mathf.Abs(pos.y - origLeftButtom.y);
                pos.x = leftbuttomWorldPos.x + x;
                pos.y = leftbuttomWorldPos.y + y;
                break;

            case Direction.ButtomRight:
                x = Mathf.Abs(pos.x - origRightTop.x);
                y = Mathf.Abs(pos.y - origLeftButtom.y);
                pos.x = rightTopWorldPos.x - x;
                pos.y = leftbuttomWorldPos.y + y;
                break;
        }

        transform.position = pos;
    }

}
