/*
 * Implements an on-screen joystick. A press places the joystick base at the touch point, clamped
 * to an allowed region chosen by the "Operation" player preference, and stores that centre in v.
 * Dragging moves the knob (blackPoint) no more than r from v and turns the offset into a
 * ground-plane move_dir on a headController. Releasing puts both back where Start found them, so
 * Start must run before any pointer event.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class joystick_controller : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IDragHandler
{
    private Vector2 initPosition;
    private float r;
    private Transform border;
    public GameObject main_head;
    private headController main_headcontroller;

    public Vector2 dir;
    public GameObject canvas;

    public RectTransform joystick;
    public Vector3 joystick_v3;
    public GameObject blackPoint;
    public Vector3 blackPoint_v3;
    public Vector3 v3_;

    private float judgeX;
    private float judgeY;

    private Vector2 v;
    public bool Control_bool = true;
    public headController main_gb_headCon;
    // Use this for initialization
    void Start()
    {
        joystick_v3 = joystick.position;
        blackPoint_v3 = blackPoint.transform.position;
        border = transform.Find("joystick/border");
        // r is the knob's resting distance to the border child and caps how far the knob travels
        // from the centre.
        r = Vector3.Distance(blackPoint.transform.position, border.position);
        dir = Vector3.left;

        if(main_head != null)
        {
            main_headcontroller = main_head.GetComponent<headController>();
        }

        // Scales a point on an 800x600 layout to the current screen; the integer division
        // truncates, e.g. width 1000 gives 675000/800 = 843.
        judgeX = 675 * Screen.width / 800;
        judgeY = 111 * Screen.height / 600;
    }

    // Update is called once per frame
    void Update()
    {

    }

    //刚一点击
    public void OnPointerDown(PointerEventData eventData)
    {
        if(PlayerPrefs.GetInt("Operation") == 0)
        {
            // A press below 117 is lifted to 117, one left of 102 is pushed to 102, and the
            // bottom-left corner snaps to rest; presses exactly on either line use the raw
            // position.
            if (eventData.position.y < 117 && eventData.position.x > 102)
            {
                joystick.position = new Vector2(eventData.position.x, 117);
            }
            else if (eventData.position.y > 117 && eventData.position.x < 102)
            {
                joystick.position = new Vector2(102, eventData.position.y);
            }
            else if (eventData.position.y < 117 && eventData.position.x < 102)
            {
                joystick.position = joystick_v3;
            }
            else
            {
                joystick.position = eventData.position;
            }
        }
        else
        {
            // The other layout mirrors this against the scaled thresholds, with the bottom-right
            // corner snapping to rest.
            if (eventData.position.y < judgeY && eventData.position.x < judgeX)
            {
                joystick.position = new Vector2(eventData.position.x, judgeY);
            }
            else if (eventData.position.y > judgeY && eventData.position.x > judgeX)
            {
                joystick.position = new Vector2(judgeX, eventData.position.y);
            }
            else if (eventData.position.y < judgeY && eventData.position.x > judgeX)
            {
                joystick.position = joystick_v3;
            }
            else
            {
                joystick.position = eventData.position;
            }
        }
        
        // Drags are measured from this clamped centre, not from the raw press point.
        v = joystick.position;
    }

    //拖拽虚线框
    public void OnDrag(PointerEventData eventData)
    {
        
        if (Vector3.Distance(eventData.position, v) < r)
        {
            //拖拽的位置和起始点距离小于半径时，虚线框跟随移动
            //虚线方向设置为该位置与起始点的方向
            blackPoint.transform.position = eventData.position;
            dir = eventData.position - v;
        }
        else
        {
            //拖拽的位置和起始点的距离大于半径时，虚线框保持在圆边界
            //切换虚线框方向
            dir = eventData.position - v;
            // With r = 50 and an offset of (60, 80), the knob sits at v + (30, 40).
            blackPoint.transform.position = v + dir.normalized * r;
        }
        if (Control_bool)
        {
            //将虚线框方向赋值给火箭方向
            if (main_headcontroller != null)
            { 
                // Screen x and y become world x and z.
                main_headcontroller.move_dir = new Vector3(dir.x, 0, dir.y).normalized;
            }
            else
            {
                main_gb_headCon.move_dir = new Vector3(dir.x, 0, dir.y).normalized;
            }
             
          }
    }

    //放开后
    public void OnPointerUp(PointerEventData eventData)
    {
        // move_dir is left unchanged here, so the head keeps its last direction.
        joystick.position = joystick_v3;
        blackPoint.transform.position = blackPoint_v3;
    }
}
