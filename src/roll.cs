/*
 * Drives the planet. On each physics step while play is on, it moves rotateCollider to the planet
 * vertex nearest Origin, then either eases the planet's Y heading toward NextRotationAngle or,
 * once there, rolls the planet about X or Z according to that heading. The keyboard axis or the
 * two screen-half buttons pick the next heading in 90 degree steps, and state is shared with
 * GameManager through IsRotateAvailable, IsPlanetRotating, PlanetRotatingDirection and overLimit.
 */
using System.Linq;
using UnityEngine;

public class roll : MonoBehaviour {

    //RotateCollider compute values
    public float rollVertical;
    public float rollHorizontal = -1f;

    public float speed = 0.1f;

    //Unused
    public int direction = +1;

    public Transform rotateCollider;
    public float rotateColliderMaxDistance = 0.2f;

    public Rigidbody rotateColliderRB;

    public Transform Origin;

    /// <summary>
    /// Target Y heading in degrees, kept by CleanAngle to 0, 90, 180 or 270.
    /// </summary>
    public float NextRotationAngle = 90f;
    public float rotationSpeed = 8f;

    private bool IsRotating;


    public GUISkin UISkin;
    bool UIButtonLeft;
    bool UIButtonRight;

    private Vector3[] PlanetVertices;

    public int selectedVertice;

    public Quaternion PlanetInitRotation;

    private float deltaAngleX;
    private float deltaAngleZ;

    private Rigidbody rb;
    private Animator anim;

    // Use this for initialization
    void Start() {
        rb = this.GetComponent<Rigidbody>();

        SetPlanetVertices();

        Vector3 pos = GetNearestMeshVertice(Origin.position);
        // Vertices are local to the planet, so the nearest one is turned into a world point before
        // the collider body is placed.
        pos = transform.TransformPoint(pos);

        rotateColliderRB = this.rotateCollider.GetComponent<Rigidbody>();
        rotateColliderRB.position = pos;

        // Kept so PlanetInit can restore the starting orientation.
        PlanetInitRotation = Quaternion.Euler(transform.rotation.eulerAngles.x, transform.rotation.eulerAngles.y, transform.rotation.eulerAngles.z);

    }


    void FixedUpdate() {
        if (GameManager.startPlaying) {
            SetRotateColliderPosition();
            Rotate();
            if (Input.GetAxis("Horizontal") != 0) {
                getDirectionFromInput();
            }
        }
    }

    void OnGUI() {
        GUI.skin = UISkin;
        if (GameManager.startPlaying) {
            // RepeatButton reports true on each GUI pass while held; the left and right screen
            // halves below the top 200 pixels act as the two buttons.
            UIButtonLeft = GUI.RepeatButton(new Rect(0, 200, Screen.width / 2, Screen.height - 200), "<", this.UISkin.GetStyle("invisibleButton"));
            UIButtonRight = GUI.RepeatButton(new Rect(Screen.width / 2, 200, Screen.width / 2, Screen.height - 200), ">", this.UISkin.GetStyle("invisibleButton"));
        }

        // Screen buttons are read only when the keyboard axis is idle, so keys take precedence.
        if (Input.GetAxis("Horizontal") == 0) {
            getDirectionFromUIButton();
        }
    }

    public void PlanetInit() {
        NextRotationAngle = 90f;
        transform.rotation = PlanetInitRotation;
    }


    /// Compute planets vertices (mesh composed by triangles)
    /// Compute now to avoid doing this every frame
    private void SetPlanetVertices() {
        Mesh m = GetComponent<MeshFilter>().mesh;
        PlanetVertices = m.vertices.OrderBy(v => v.x).ToArray();
    }

    /// MOVE ROTATECOLLIDER on the nearest planet vertice from origin
    /// (Origin being the chicken)
    private void SetRotateColliderPosition() {
        Vector3 pos = GetNearestMeshVertice(Origin.position);
        pos = transform.TransformPoint(pos);
        rotateCollider.position = pos; 
    }

    /// Get neareast vertice from a point (origin)
    /// (Planet vertices)
    private Vector3 GetNearestMeshVertice(Vector3 point) {
        float sqrMin = Mathf.Infinity;
        Vector3 nearest = Vector3.zero;
        foreach (var v in PlanetVertices) {
            var delta = point - transform.TransformPoint(v);
            var sqrMagnitude = delta.sqrMagnitude;
            if (sqrMagnitude < sqrMin) {
                sqrMin = sqrMagnitude;
                nearest = v;

            }
        }
        // The threshold is compared with the squared distance, e.g. the default 0.2 allows about
        // 0.45 units before overLimit fires.
        if (sqrMin > rotateColliderMaxDistance) GameManager.overLimit();
        return nearest;
    }

    /// Planet rotating base on specified angle
    private void Rotate() {

        // A turn starts only while the trigger reports IsRotateAvailable. Once started, IsRotating
        // keeps it going until the heading is within 0.1 degrees, on either side of 0 or 360.
        GameManager.IsPlanetRotating = !IsNear(rb.rotation.eulerAngles.y, NextRotationAngle, 0.1f) && !IsNear(rb.rotation.eulerAngles.y, NextRotationAngle + 360, 0.1f);
        if (GameManager.IsPlanetRotating && (GameManager.IsRotateAvailable || IsRotating)) {
            Quaternion destinationRotation = Quaternion.Euler(rb.rotation.eulerAngles.x, NextRotationAngle, rb.rotation.eulerAngles.z);
            rb.rotation = Quaternion.Lerp(rb.rotation, destinationRotation, Time.deltaTime * rotationSpeed);
            IsRotating = true;
        }
        else {
            IsRotating = false;

            float rotationY = rb.rotation.eulerAngles.y;

            // With the heading settled, the roll axis is chosen: 90 rolls about Z negatively, 180
            // about X positively, 270 about Z positively, 0 or 360 about X negatively; between
            // those the previous choice stays.
            if (IsNear(rotationY, 90, 1)) {
                rollHorizontal = -1;
                rollVertical = 0;
            }
            if (IsNear(rotationY, 180, 1)) {
                rollHorizontal = 0;
                rollVertical = 1;
            }
            if (IsNear(rotationY, 270, 1)) {
                rollHorizontal = 1;
                rollVertical = 0;
            }
            if (IsNear(rotationY, 360, 1) || IsNear(rotationY, 0, 1) || IsNear(rotationY, 360, 1)) {
                rollHorizontal = 0;
                rollVertical = -1;
            }

            // speed is added in degrees every fixed step, so the default 0.1 at Unity's default 50
            // steps per second gives 5 degrees per second.
            float newXAngle = transform.eulerAngles.x + rollVertical * speed;
            float newZAngle = transform.eulerAngles.z + rollHorizontal * speed;

            alignPlanetRotateCollider();


            if (newXAngle > 360) newXAngle -= 360;
            if (newXAngle < -360) newXAngle += 360;
            if (newZAngle > 360) newZAngle -= 360;
            if (newXAngle < -360) newZAngle += 360;

            // Y keeps the settled heading, while the alignment deltas from
            // alignPlanetRotateCollider are added to X and Z.
            transform.eulerAngles = new Vector3(newXAngle + deltaAngleX, rotationY, newZAngle + deltaAngleZ);
        }
    }

    /// Get the value of the horizontal axis input (left or right)
    private void getDirectionFromInput() {
        GameManager.PlanetRotatingDirection = Input.GetAxis("Horizontal");
        // A new target is taken only while the planet is not turning, so a turn in progress cannot
        // be redirected.
        if (!GameManager.IsPlanetRotating) {
            if (GameManager.PlanetRotatingDirection > 0)
                NextRotationAngle = CleanAngle(rb.rotation.eulerAngles.y - 90);
            if (GameManager.PlanetRotatingDirection < 0)
                NextRotationAngle = CleanAngle(rb.rotation.eulerAngles.y + 90);
        }
    }


    /// Append some delta angle when planet is rotating
    /// To keep the sphere rotateCollider aligned with the center of the planet face
    private void alignPlanetRotateCollider() {
        //below code apply some delta angle to X and Z
        deltaAngleX = 0f;
        deltaAngleZ = 0f;

        var v1 = new Vector3(rotateCollider.position.x, 1, 0);
        var v2 = new Vector3(0, 1, 0);
        // coef is a tenth of the collider's tilt from vertical seen in X, e.g. x 0.5 gives about
        // 26.6 degrees and a coef of 2.66.
        float coef = Vector3.Angle(v1, v2) / 10;

        int xDir;
        if (rotateCollider.position.x > 0) {
            xDir = -1;
        }
        else {
            xDir = 1;
        }

        // Below 0.07, about 0.7 degrees of tilt, no correction is applied; otherwise only the axis
        // not being rolled is adjusted, against the side x lies on.
        if (coef > 0.07d) {
            if (rollVertical == 0) deltaAngleX = -rollHorizontal * xDir * coef;
            if (rollHorizontal == 0) deltaAngleZ = rollVertical * xDir * coef;
        }
    }
    /// Get the value of the left or right button pressed
    private void getDirectionFromUIButton() {
        float dir = 0f;
        if (UIButtonLeft) dir = -1f;
        // If both buttons are held, right wins because it is checked last.
        if (UIButtonRight) dir = 1f;
        if (!GameManager.IsPlanetRotating) {
            if (dir > 0) {
                NextRotationAngle = CleanAngle(rb.rotation.eulerAngles.y - 90);
                // The tween ramps PlanetRotatingDirection to 1 and back in one ping-pong,
                // mimicking the keyboard axis value.
                LeanTween.value(gameObject, 0f, 1f, 0.15f)
                    .setOnUpdate((float val) => {
                        GameManager.PlanetRotatingDirection = val;
                    }).setLoopPingPong(1);

            }
            if (dir < 0) {
                NextRotationAngle = CleanAngle(rb.rotation.eulerAngles.y + 90);
                LeanTween.value(gameObject, 0f, -1f, 0.15f)
                    .setOnUpdate((float val) => {
                        GameManager.PlanetRotatingDirection = val;
                    }).setLoopPingPong(1);
            }
        }
    }

    private bool IsNear(float value1, float value2, float offset) {
        // Bounds are inclusive: IsNear(90.1, 90, 0.1) is true.
        return value1 <= value2 + offset && value1 >= value2 - offset;
    }

    private float CleanAngle(float angle) {
        // Snaps any angle within 10 degrees of a multiple of 90 between -360 and 360 into 0 to
        // 270, e.g. 275 gives 270 and -85 gives 270; anything else gives 0.
        if (IsNear(angle, 0f, 10f)) return 0;
        else if (IsNear(angle, 90f, 10f)) return 90;
        else if (IsNear(angle, 180f, 10f)) return 180;
        else if (IsNear(angle, 270f, 10f)) return 270;
        else if (IsNear(angle, 360f, 10f)) return 0;
        else if (IsNear(angle, -90f, 10f)) return 270;
        else if (IsNear(angle, -180f, 10f)) return 180;
        else if (IsNear(angle, -270f, 10f)) return 90;
        else if (IsNear(angle, -360f, 10f)) return 0;
        return 0;
    }
}
