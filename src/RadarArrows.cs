/*
 * Draws an arrow texture in the camera's GUI for each object carrying tagToFind. When the target
 * is off screen or behind the camera, the arrow sits at the screen edge and points toward it; when
 * the target is visible, an arrow can optionally hover beside it. Start checks for a camera and a
 * texture and sets errorless, which OnGUI tests before drawing anything; in multiplayer, copies
 * not owned by the local player are disabled. OnGUI uses CalculateAngle for the arrow's rotation
 * and ProjectToEdge for where the centre-to-target line meets the border, both in GUI pixels with
 * y growing downward.
 */
using UnityEngine;

public class RadarArrows : MonoBehaviour
{
    public float size = 30f;
    public string tagToFind = "SleepPoint";
    public Texture2D arrow;
    public float DistanceMAX;
    public bool hoverOnScreen = true;
    public float distanceAbove = 20f;
    public float blindSpot = .5f;
    /// <summary>
    /// Degrees; HA = hoverAngle - 180 sets the offset direction in the camera's right/up plane, so
    /// the default 270 gives HA 90, straight up.
    /// </summary>
    public float hoverAngle = 270f;

    float xCenter;
    float yCenter;
    float halfSize;
    float screenSlope;
    bool errorless;
    Camera cam;

    void Start()
    {
        if (GameObject.FindGameObjectWithTag("MP") != null)
        {
            if (!GetComponentInParent<ToNet>().Player.isMine)
            {
                enabled = false;
            }

        }
        if (gameObject.GetComponent<Camera>())
        {
            cam = gameObject.GetComponent<Camera>();
            if (arrow != null)
                errorless = true;
            else
            {
                Debug.Log("Please attach an arrow texture to the RadarArrow script.");
                errorless = false;
            }

        }
        else
        {
            Debug.Log("RadarArrows must be attach to a camera.");
            errorless = false;
        }
    }

    void OnGUI()
    {
        if (Event.current.type.Equals(EventType.Repaint))
        {
            if (errorless)
            {
                xCenter = cam.pixelWidth / 2;
                yCenter = cam.pixelHeight / 2;
                screenSlope = cam.pixelHeight / cam.pixelWidth;
                halfSize = size / 2f;
                GameObject[] objList = GameObject.FindGameObjectsWithTag(tagToFind);
                foreach (GameObject target in objList)
                {
                    float HA = hoverAngle - 180;
                    float HARad = HA * Mathf.Deg2Rad;
                    Vector3 aboveDir = cam.transform.right * Mathf.Cos(HARad) + cam.transform.up * Mathf.Sin(HARad);
                    Vector3 targPos = target.transform.position + aboveDir * distanceAbove;
                    Vector3 viewPos = cam.WorldToViewportPoint(targPos);
                    // For targets behind the camera, the projected x and y are mirrored through
                    // the viewport origin before the checks below.
                    if (viewPos.z < 0)
                    {
                        viewPos.x *= -1;
                        viewPos.y *= -1;
                    }
                    // Behind-camera targets are drawn only if both x and y lie more than
                    // blindSpot/2 from 0.5; with the default 0.5, a target whose x or y falls
                    // between 0.25 and 0.75 gets no arrow. A z of exactly 0 is never drawn.
                    if (viewPos.z > 0 || (viewPos.z < 0 && (viewPos.x > .5 + blindSpot / 2f || viewPos.x < 0.5 - blindSpot / 2f) && (viewPos.y < 0.5 - blindSpot / 2f || viewPos.y > 0.5 + blindSpot / 2f)))
                    {
                        float x = viewPos.x * cam.pixelWidth;
                        // GUI y grows downward, so viewport y is flipped: y 0.25 on a
                        // 1080-pixel-high camera becomes 810.
                        float y = cam.pixelHeight - (viewPos.y * cam.pixelHeight);
                        if (viewPos.z < 0 || y < 0 || y > cam.pixelHeight || x < 0 || x > cam.pixelWidth)
                        {
                            float theta = CalculateAngle(cam.pixelWidth / 2f, cam.pixelHeight / 2f, x, y);
                            Vector2 projectedPos = ProjectToEdge(x, y);
                            GUIUtility.RotateAroundPivot(theta, projectedPos);
                            Graphics.DrawTexture(new Rect(projectedPos.x - halfSize, projectedPos.y - halfSize, size, size), arrow);
                            GUIUtility.RotateAroundPivot(-theta, projectedPos);
                        }
                        else if (hoverOnScreen)
                        {
                            // Places the arrow size pixels from the target along the hover angle,
                            // subtracting on y because GUI y points down. The rotation is undone
                            // after drawing so that later GUI calls are not rotated.
                            float hsin = Mathf.Sin(HARad) * size;
                            float hcos = Mathf.Cos(HARad) * size;
                            GUIUtility.RotateAroundPivot(-HA + 180, new Vector2(x + hcos, y - hsin));
                            Graphics.DrawTexture(new Rect(x + hcos, y - hsin - halfSize, size, size), arrow);
                            GUIUtility.RotateAroundPivot(HA - 180, new Vector2(x + hcos, y - hsin));
                        }
                    }

                }
            }
        }
    }

    /// <summary>
    /// Returns the angle in degrees from the first point to the second, clockwise on screen. Atan
    /// covers only -90 to 90, so 180 is added when dx is negative. Example: from (960,540) to
    /// (1060,440) gives atan(-1) = -45.
    /// </summary>
    float CalculateAngle(float x1, float y1, float x2, float y2)
    {

        float dx = x2 - x1, dy = y2 - y1;
        float n = Mathf.Atan(dy / dx);
        float angle = n * 180 / Mathf.PI;
        if (dx < 0)
            angle += 180;

        return angle;
    }

    /// <summary>
    /// Scales the centre-to-target vector so it ends halfSize inside the border. A slope dy/dx
    /// steeper than screenSlope hits the top or bottom edge; otherwise it hits the left or right.
    /// Example: 1920x1080, size 30, target at (2960,540): dx 1000, dy 0, so x = 1905 and y = 540.
    /// </summary>
    Vector2 ProjectToEdge(float x2, float y2)
    {
        float x1 = cam.pixelWidth / 2, y1 = cam.pixelHeight / 2;
        float dx = x2 - x1, dy = y2 - y1;
        float theta = dy / dx;
        Vector2 interceptPt = new Vector2(0, 0);
        float scale;
        if (theta > screenSlope || theta < -screenSlope)
        {
            scale = (yCenter - halfSize) / dy;
            if (dy < 0)
            {
                interceptPt.y = halfSize;
                scale *= -1;
            }
            else
            {
                interceptPt.y = cam.pixelHeight - halfSize;
            }
            interceptPt.x = xCenter + dx * scale;
        }
        else
        {
            scale = (xCenter - halfSize) / dx;
            if (dx < 0)
            {
                interceptPt.x = halfSize;
                scale *= -1;
            }
            else
            {
                interceptPt.x = cam.pixelWidth - halfSize;
            }
            interceptPt.y = yCenter + dy * scale;
        }

        return interceptPt;
    }
}
