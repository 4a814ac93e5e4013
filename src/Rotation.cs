/*
 * Turns drags on an on-screen steering wheel, or the horizontal keys in the editor, into a
 * steering angle in degrees held in total. That value is passed to the selected bus's
 * VehicleControl as total divided by steerDivider. A touch can grab the wheel only inside a fixed
 * screen area. Each drag adds the change in angle around the wheel centre, and a release sets
 * isMouseUp so that Update springs total back toward zero. OnGUI draws the wheel texture turned by
 * total, and both OnGUI and OnDrag clamp total to plus or minus 270.
 */
using UnityEngine;
using ChartboostSDK;

public class Rotation : MonoBehaviour
{
    public Camera hcamera;
    private bool flag = false;
    private bool isMouseUp = false;

    private Rect steeringRect;
    private Rect steeringRect2;
    public Texture2D touchRectTexture;
    public Texture2D texture_steering;
    float stx, sty;
    public GameObject[] Buses;
    VehicleControl driveScript;
    public int busNum;

    private Vector2 p1 = new Vector2();
    private Vector2 p2 = new Vector2();
    private float angle2;
    private float angle1;
    private float total = 0;
    private float prevtotal = 0;
    private bool isClockwise = false;
    private bool isPaused = false;
    private RuntimePlatform Platform;

    private RaycastHit hit;
    private RaycastHit hit2;
    private int steeringTouchPoint = 0;

    private void Pause(bool val)
    {
        isPaused = val;
    }

    void Start()
    {
        sty = Utils.getY(330);
        stx = Utils.getX(40);
        flag = false;
        // Constants.SnakeSelection indexes Buses, and the selection screen keeps it between 0 and
        // 4.
        driveScript = Buses[Constants.SnakeSelection].GetComponent<VehicleControl>();
        steeringRect = new Rect(stx, sty, Utils.getX(texture_steering.width), Utils.getX(texture_steering.height));
        // This is the touch area in GUI coordinates, with the origin at the top left. isInBounds
        // flips touch y to match it.
        steeringRect2 = new Rect(Utils.getX(-50), Utils.getY(200), Utils.getX(400), Utils.getY(400));

        Platform = Application.platform;
    }

    void Update()
    {

        if (!isPaused)
        {
            int NoOfTouches = Input.touchCount;
            Ray ray = hcamera.ScreenPointToRay(Input.mousePosition);

            #region Mouse Input
            // The macOS and Windows editors read keys and mouse. Every other platform reads
            // touches.
            if (Platform == RuntimePlatform.OSXEditor || Platform == RuntimePlatform.WindowsEditor)
            {
                //Mouse Input
                if (Input.GetAxis("Horizontal") > 0)
                {
                    isMouseUp = false;
                    // Each frame the key is held adds the axis times 8 to total, so full right for
                    // 10 frames adds 80.
                    total += Input.GetAxis("Horizontal") * 8f;
                    driveScript.steer = total / driveScript.steerDivider;
                }

                // Only a zero axis counts as a release, which lets the spring-back below return
                // the wheel toward zero.
                if (Input.GetAxis("Horizontal") < 0)
                {
                    isMouseUp = false;
                    total += Input.GetAxis("Horizontal") * 8f;
                    driveScript.steer = total / driveScript.steerDivider;
                }
                else if (Input.GetAxis("Horizontal") == 0)
                {
                    isMouseUp = true;
                }

                if (Input.GetMouseButtonDown(0))
                {
                    OnDown(new Vector2(Input.mousePosition.x, Input.mousePosition.y));

                }

                if (Input.GetMouseButton(0))
                {
                    OnDrag(new Vector2(Input.mousePosition.x, Input.mousePosition.y));
                }
                else if (Input.GetMouseButtonUp(0))
                {
                    OnUp();
                }
            }
            #endregion

            #region Touch Input
            else
            {
                // With no touches a release is forced every frame, so the wheel springs back
                // whenever the screen is untouched.
                if (NoOfTouches == 0)
                {
                    OnUp();
                }
                for (int i = 0; i < Input.touchCount; i++)
                {
                    Touch touch = Input.GetTouch(i);
                    ray = hcamera.ScreenPointToRay(touch.position);
                    if (touch.phase == TouchPhase.Began)
                    {

                        if (isInBounds(touch.position))
                        {
                            OnDown(touch.position);
                            // Only an Ended or Canceled touch at this stored index releases the
                            // wheel. Other fingers ending leave it held.
                            steeringTouchPoint = i;
                        }
                    }

                    if (touch.phase == TouchPhase.Moved)
                    {
                        // Moves outside the touch area are skipped but do not end the drag.
                        if (isInBounds(touch.position))
                        {
                            OnDrag(touch.position);
                        }

                    }
                    else if (touch.phase == TouchPhase.Ended)
                    {
                        if (i == steeringTouchPoint)
                        {
                            OnUp();
                        }
                    }
                    else if (touch.phase == TouchPhase.Canceled)
                    {
                        if (i == steeringTouchPoint)
                        {
                            OnUp();
                        }
                    }
                }
            }
            #endregion

            if (isMouseUp)
            {
                // Spring-back moves total toward zero by Utils.getX(14) each frame and stops at
                // zero, where it clears isMouseUp. With a step of 14, total 30 goes to 16, then 2,
                // then 0.
                if (total > 0)
                {
                    total -= Utils.getX(14);
                    if (total < 0)
                    {
                        total = 0;
                        isMouseUp = false;
                    }
                    driveScript.steer = total / driveScript.steerDivider;

                }
                else if (total < 0)
                {
                    total += Utils.getX(14);
                    if (total > 0)
                    {
                        total = 0;
                        isMouseUp = false;
                    }
                    driveScript.steer = total / driveScript.steerDivider;

                }



            }
        }
    }

    private bool isInBounds(Vector2 position)
    {
        // Touch y counts up from the bottom of the screen while the Rect counts down from the top,
        // so y is flipped before the test.
        Vector2 vec = new Vector2(position.x, Screen.height - position.y);

        return steeringRect2.Contains(vec);


    }

    void OnDown(Vector2 touch)
    {
        isMouseUp = false;
        p1 = touch;
        // The wheel centre in touch coordinates is the GUI y of the rect centre flipped against
        // the screen height.
        angle1 = GetAngleOfLineBetweenTwoPoints(new Vector2(stx + steeringRect.width / 2, Screen.height - sty - steeringRect.height / 2), p1);
    }

    void OnDrag(Vector2 touch)
    {
        // angle2 is taken from p1, the point stored on the previous call, and p1 then becomes the
        // current point, so each change uses the point from one call back.
        angle2 = GetAngleOfLineBetweenTwoPoints(new Vector2(stx + steeringRect.width / 2, Screen.height - sty - steeringRect.height / 2), p1);

        // These clamps apply to the total from earlier calls, before this call's change is added.
        if (total > 270) { total = 270; }
        if (total < -270) { total = -270; }
        var X = (int)angle1;
        var Y = (int)angle2;
        if (X != Y)
        {
            // A change is applied only when both angles have the same sign, which skips the jump
            // of about 360 degrees where Atan2 wraps, as well as crossings at zero. For X = -10
            // and Y = -30, total rises by 20.
            if (X < 0 && Y < 0)
            {
                total = total + Mathf.Abs(Y) - Mathf.Abs(X);
                driveScript.steer = total / driveScript.steerDivider;
            }
            if (X > 0 && Y > 0)
            {
                total = total + Mathf.Abs(X) - Mathf.Abs(Y);
                driveScript.steer = total / driveScript.steerDivider;
            }

            // Ties count as clockwise, because the first test uses greater-or-equal.
            if (total >= prevtotal)
            {
                isClockwise = true;
            }
            else if (total <= prevtotal)
            {
                isClockwise = false;
            }
            prevtotal = total;
        }
        angle1 = angle2;
        p1 = touch;
    }

    void OnUp()
    {
        angle1 = angle2;
        isMouseUp = true;
    }

    float GetAngleOfLineBetweenTwoPoints(Vector2 p1, Vector2 p2)
    {
        float xDiff = p2.x - p1.x;
        float yDiff = p2.y - p1.y;
        // Returns the angle in degrees, from -180 to 180, of the line from p1 toward p2.
        return Mathf.Atan2(yDiff, xDiff) * (180 / Mathf.PI);
    }


    void OnGUI()
    {
        if (transform != null)
        {

            if (total > 270) { total = 270; }
            if (total < -270) { total = -270; }

            // The wheel is drawn only while accelerometer steering is off, play is running, and
            // more than one second of wave time is left.
            if (Constants.isaccelerometeractive == false && Constants.isGamePaused == false && Constants.isGameOver == false  && Constants.IsLevelCompleted == false && Constants.TimeForWave > 1f)
            {
                GUI.color = new Color32(255, 255, 255, 150);
                GUI.depth = 2;
                GUI.color = new Color32(255, 255, 255, 255);
                // This turns the GUI matrix by total degrees around the wheel centre in GUI
                // coordinates, so the draw that follows is rotated.
                GUIUtility.RotateAroundPivot(total, new Vector2(stx + steeringRect.width / 2, sty + steeringRect.height / 2));
                GUI.DrawTexture(steeringRect, texture_steering);
            }
        }
    }

}
