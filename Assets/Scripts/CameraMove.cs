/*
 * Drives an orbit camera around a pivot transform. Each LateUpdate reads input to pan the pivot on
 * the ground plane, add to yaw and pitch and change the orbit distance, then places the camera
 * currentDistance behind the pivot. Update turns left clicks on floor objects into walk orders for
 * the first player. MoveTowardsNewCenter starts a coroutine that waits out loading, computes start
 * and end poses and sets autoMoving, after which LateUpdate interpolates instead of reading input.
 * Requests made while the GameObject is inactive are stored and replayed in OnEnable.
 */
using System.Collections;
using UnityEngine;
///<summary>
/// Clase encargada de gestionar la rotacion, movimiento y zoom de la cámara.
///</summary>
public class CameraMove : MonoBehaviour
{
    ///<summary> Punto alrededor del cuál va a rotar la cámara (se creará uno si uno no se ha especificado). </summary>
    public Transform target;
    ///<summary> Establece el límite mínimo de la rotación horizontal </summary>
    public float xMinLimitRotation;
    ///<summary> Permite mover la cámara con el ratón o con las teclas W,A,S,D </summary>
    public bool canMove = true;
    ///<summary> Permite rotar la cámara horizontalmente </summary>
    public bool canRotate = true;
    /// <summary>
    /// Gates pitch (y) changes from middle drag or R/F, as canRotate does for yaw.
    /// </summary>
    public bool canRotate2 = true;
    public bool canScroll = true;
    ///<summary> Velocidad a la que la cámara se desplazará </summary>
    public float moveSensitivity = 20.0f;
    ///<summary> Velocidad a la que la cámara realizará zoom con el ratón y el teclado </summary>
    public float scrollSensitivity = 2.0f;
    ///<summary> Velocidad a la que la cámara rotará cuando se mueva con el ratón </summary>
    public float xSpeedRotationSensitivity = 120.0f;
    ///<summary> Velocidad a la que la cámara rotará cuando se mueva con el ratón </summary>
    public float ySpeedRotationSensitivity = 120.0f;
    ///<summary> Establece el límite por debajo de la cámara (al rotar verticalmente) </summary>
    public float yMinLimitRotation = -20;
    ///<summary> Establece el límite por encima de la cámara (al rotar verticalmente) </summary>
    public float yMaxLimitRotation = 80;
    /// <summary>
    /// Upper bound for yaw. Yaw is first wrapped into [0, 360) by NormalizeAngle, so with a minimum
    /// of 0 and this at 360 the clamp never changes it.
    /// </summary>
    public float xMaxLimitRotation = 360;
    ///<summary> Distancia entre el target y la cámara </summary>
	public float currentDistance = 6;
    public float distanceMin = 4;
    public float distanceMax = 8;
    public Vector3 center = Vector3.zero;
    public float moveRadius = 10;
    /// <summary>
    /// Yaw and pitch in degrees that replace the transform's starting angles when isStartingValues
    /// is set.
    /// </summary>
    public float startingX = -1;
    public float startingY = -1;
    public bool isStartingValues = false;
    /// <summary>
    /// How fast lerpAuto advances per second. A transition lasts about 1 / speed seconds, so 0.7
    /// gives roughly 1.4 s.
    /// </summary>
    private float autoMoveSpeed = 1;
    //PRIVATE VARIABLES
    private float x;
    /// <summary>
    /// y is the accumulated pitch in degrees and x the yaw. Both persist across frames and become
    /// Euler(y, x, 0) each LateUpdate.
    /// </summary>
    private float y;
    private Camera cam;
    public enum Zoom
    {
        MAXIM,
        MINIM,
        MIG
    }
    public enum LimitMode
    {
        Sphere,
        Box
    }
    /// <summary>
    /// Sphere mode makes Clamp use center and moveRadius. Box mode uses the xMin..xMax and
    /// zMin..zMax bounds.
    /// </summary>
    public LimitMode limitMode = LimitMode.Sphere;
    /// <summary>
    /// Box bounds. The photocall scenes also use xMax as the player x that switches to look-ahead
    /// rotation, and xMin as the lowest x of that look point.
    /// </summary>
    public float xMax;
    public float xMin;
    public float zMax;
    public float zMin;
    /// <summary>
    /// Set once in Start and never refreshed, so a Game or UIController created later is not seen
    /// by the checks that use these flags.
    /// </summary>
    private bool hasGame = false;
    private bool hasUI = false;
    private void Start()
    {
        // FollowPlayerStep and the transition coroutine read this Camera, so it must be on this
        // same GameObject.
        cam = GetComponent<Camera>();
        autoMoving = false;
        // Without an assigned pivot, an empty unparented one is created at the world origin.
        if (!target)
        {
            var _t = new GameObject("CameraMoveTarget");
            target = _t.transform;
            target.SetParent(null);
            target.position = Vector3.zero;
            target.rotation = Quaternion.identity;
            target.localScale = Vector3.zero;
        }
        Vector3 angles = transform.eulerAngles;
        
        // Unity's Euler x is pitch and y is yaw, hence the swap into the yaw (x) and pitch (y)
        // fields.
        x = angles.y;
        y = angles.x;
        if (isStartingValues)
        {
            x = startingX;
            y = startingY;
        }
        hasGame = Game.instance != null;
        hasUI = UIController.instance != null;
    }
    /// <summary>
    /// In Sphere mode a point outside the ball is pulled back along its direction from center. For
    /// example, with center at the origin and radius 10, (20, 0, 0) becomes (10, 0, 0). Box mode
    /// clamps only x and z and leaves y as given.
    /// </summary>
    private Vector3 Clamp(Vector3 newTarget)
    {
        if (limitMode == LimitMode.Sphere)
        {
            Vector3 dir = newTarget - center;
            if (dir.magnitude > moveRadius)
            {
                newTarget = center + dir.normalized * moveRadius;
            }
        }
        else if (limitMode == LimitMode.Box)
        {
            newTarget.x = Mathf.Clamp(newTarget.x, xMin, xMax);
            newTarget.z = Mathf.Clamp(newTarget.z, zMin, zMax);
        }
        return newTarget;
    }
    /// <summary>
    /// Aims two units ahead of the first player's skeleton along the flattened camera forward,
    /// clamps that point and starts a fast transition there. The transition keeps the current yaw,
    /// uses zoom -1 so the distance is untouched, and uses speed 3 (about a third of a second).
    /// Without a Game the target stays at the origin.
    /// </summary>
    void FollowPlayerStep()
    {
        if (cam.enabled && gameObject.activeSelf == true)
        {
            Vector3 newTarget = Vector3.zero;
            if (hasGame)
            {
                newTarget = Game.instance.player[0].GetBipedbones().transform.position;
                Vector3 camForward = transform.forward;
                // The flattened forward is not renormalised, so the offset shrinks with pitch. At
                // 30 degrees, 2 * cos 30 gives about 1.7 units.
                camForward.y = 0;
                newTarget += camForward * 2.0f;
                newTarget = Clamp(newTarget);
            }
            MoveTowardsNewCenter(new Vector3(newTarget.x, 0, newTarget.z), 0, true, -1, 3.0f);
        }
    }
    /// <summary>
    /// Returns true while Space is held, which makes LateUpdate return before placing the camera.
    /// Each held frame restarts the follow transition, and once it arms autoMoving, LateUpdate
    /// stays in the auto branch until it finishes.
    /// </summary>
    bool DetectSpaceInput()
    {
    
        if (hasGame && Input.GetKey(KeyCode.Space))
        {
            FollowPlayerStep();
            
            return true;
        }
        return false;
    }
    /// <summary>
    /// A left click without the right button is raycast from the main camera. If it hits an object
    /// with TFloor and a NavMesh point lies within 0.1 units of the hit, a walk order to that point
    /// is queued for the first player. Clicks are ignored over UI, with a selected UI element,
    /// during loading, or behind screens other than the consoles popup.
    /// </summary>
    private void Update()
    {
        if (Game.instance == null || Game.instance.cameras == null || Game.instance.cameras.mainCamera == null || !Game.instance.cameras.mainCamera.enabled || UISpawner.IsMenuOpen()) return;
        if (UnityEngine.EventSystems.EventSystem.current.IsPointerOverGameObject()) { return; }
        if (Game.instance == null || Game.instance.loading || UIController.instance == null || (UIController.instance.IsThereScreenVisible() && !(UIController.instance.activePopup is UIConsolesCollection))) { return; }
        if (UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject) { return; }
        // Leaving out the right button reserves left plus right for the zoom drag in LateUpdate.
        if (Input.GetMouseButton(0) && !Input.GetMouseButton(1))
        {
            Ray ray = Game.instance.cameras.mainCamera.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            if (Physics.Raycast(ray, out hit, float.MaxValue))
            {
                TFloor floor = hit.collider.gameObject.GetComponent<TFloor>();
                NavMeshHit navMeshhit;
                if (floor != null && NavMesh.SamplePosition(hit.point, out navMeshhit, 0.1f, NavMesh.AllAreas))
                {
                    Game.instance.player[0].EnqueueAction(new OrderQueue(EOrderActions.OA_WalkTo, Game.instance.player[0], floor, navMeshhit.position));
                }
            }
        }
    }
    private void LateUpdate()
    {
        if (hasGame && Game.instance.loading || (hasUI && UIController.instance.IsThereScreenVisible() && !(UIController.instance.activePopup is UIMobileDevice))) return;
        if (GameCursor.instance != null)
        {
            // The cursor is reset every frame, then overwritten below by whichever pan, rotate or
            // zoom mode is active.
            GameCursor.instance.SetCursor(GameCursor.CursorType.NORMAL);
        }
        if (!target)
        {
            return;
        }
        // The UI check is skipped during transitions, so a pointer resting on UI does not freeze
        // an animation midway.
        if (!autoMoving && UnityEngine.EventSystems.EventSystem.current.IsPointerOverGameObject()) { return; }//HAS CLICKED UI
        if (!autoMoving)
        {
            // By operator precedence this reads (right button without left, or any of W/A/S/D) and
            // canMove. With the right button held, the mouse pans and the keys are ignored.
            if ((Input.GetMouseButton(1) && !Input.GetMouseButton(0) || (Input.GetKey(KeyCode.A) || Input.GetKey(KeyCode.W) || Input.GetKey(KeyCode.S) || Input.GetKey(KeyCode.D))) && canMove)
            {
                Vector3 dir = Vector3.zero;
                if (Input.GetMouseButton(1))
                {
                    dir = new Vector3(Input.GetAxis("Mouse X"), 0, Input.GetAxis("Mouse Y")) * moveSensitivity;

                }
                else
                {
                    if (GameCursor.instance != null)
                        GameCursor.instance.SetCursor(GameCursor.CursorType.PAN);
                    // Keys overwrite rather than add: with W and S both held S wins, and with A
                    // and D both held D wins. Each key gives moveSensitivity * 0.2, which is 4 by
                    // default.
                    if (Input.GetKey(KeyCode.W))
                    {
                        dir.z = 1.0f * moveSensitivity * 0.2f;
                    }
                    if (Input.GetKey(KeyCode.S))
                    {
                        dir.z = -1.0f * moveSensitivity * 0.2f;
                    }
                    if (Input.GetKey(KeyCode.A))
                    {
                        dir.x = -1.0f * moveSensitivity * 0.2f;
                    }
                    if (Input.GetKey(KeyCode.D))
                    {
                        dir.x = 1.0f * moveSensitivity * 0.2f;
                    }
                    
                }
                dir *= GameSettings.i_camera;
                // Forward and right are projected onto the ground and renormalised, so panning
                // stays horizontal and equally fast at any pitch.
                Vector3 forward = transform.forward;
                forward.y = 0;
                Vector3 right = transform.right;
                right.y = 0;
                forward = forward.normalized;
                right = right.normalized;
                Vector3 newTargetPos = target.position;
                // Time.fixedDeltaTime is a constant, so this is a per-frame step. W alone with
                // i_camera 1 and the default 0.02 s timestep moves 4 * 0.02 = 0.08 units each
                // frame.
                newTargetPos += ((forward * dir.z) + (right * dir.x)) * Time.fixedDeltaTime;
                target.position = newTargetPos;
                if (hasGame)
                {
                    Game.instance.GetEngine().tutorial.CompleteObjective(TutorialState.EObjective.DesplazaCamara);
                }


                target.position = Clamp(target.position);
            }
            else if (Input.GetMouseButton(2) || Input.GetKey(KeyCode.Q) || Input.GetKey(KeyCode.E) || Input.GetKey(KeyCode.R) || Input.GetKey(KeyCode.F))
            {
                // These locals shadow the yaw and pitch fields, which are updated through this.x
                // and this.y.
                float x = 0.0f;
                float y = 0.0f;
                if (Input.GetMouseButton(2))
                {
                    // Horizontal drag is inverted, and only the vertical part is scaled by
                    // GameSettings.i_camera.
                    x = -Input.GetAxis("Mouse X");
                    y = (float)Input.GetAxis("Mouse Y") * GameSettings.i_camera;

                }
                else
                {
                    // Q takes priority over E and R over F.
                    if (Input.GetKey(KeyCode.Q))
                    {
                        x = -0.2f;
                    }
                    else if (Input.GetKey(KeyCode.E))
                    {
                        x = 0.2f;
                    }
                    if (Input.GetKey(KeyCode.R))
                    {
                        y = 0.2f;
                    }
                    else if (Input.GetKey(KeyCode.F))
                    {
                        y = -0.2f;
                    }
                }
                // Holding Q gives -0.2 * 0.02 * 120 = -0.48 degrees of yaw per frame at the
                // default timestep.
                x = x * Time.fixedDeltaTime * xSpeedRotationSensitivity;
                y = y * Time.fixedDeltaTime * ySpeedRotationSensitivity;
                if (canRotate)
                {
                    if (GameCursor.instance != null)
                        GameCursor.instance.SetCursor(GameCursor.CursorType.ROTATE);
                    this.x += x;
                }
                if (canRotate2)
                {
                    if (GameCursor.instance != null)
                        GameCursor.instance.SetCursor(GameCursor.CursorType.ROTATE);
                    this.y += y;
                }
                // The tutorial objective completes on any non-zero rotation input, whether or not
                // canRotate or canRotate2 let it through.
                if (x != 0 || y != 0)
                {
                    if (hasGame)
                    {
                        Engine.Get().tutorial.CompleteObjective(TutorialState.EObjective.RotaCamara);
                    }
                }
            }

            // In the photocall scenes the pivot is pinned to the player. A Lerp with t = 1 returns
            // the player's x and z outright, then the pivot is pushed two units along the
            // flattened forward and clamped, overriding any pan made above.
            if (Loader.ActualScene == Loader.Escenario.Photocall_Cine || Loader.ActualScene == Loader.Escenario.Photocall_Present)
            {
                Vector3 newTarget = this.target.position;
                newTarget.x = Mathf.Lerp(newTarget.x, Game.instance.player[0].transform.position.x, 1.0f);
                newTarget.z = Mathf.Lerp(newTarget.z, Game.instance.player[0].transform.position.z, 1.0f);

                Vector3 camForward = transform.forward;
                camForward.y = 0;
                newTarget += camForward.normalized * 2.0f;
                this.target.position = newTarget;

                this.target.position = Clamp(this.target.position);
            }

            if (canScroll)
            {
                // Later branches overwrite zoomOffset, so keyboard zoom replaces mouse zoom in the
                // same frame.
                float zoomOffset = 0.0f;

                if (Input.GetMouseButton(0) && Input.GetMouseButton(1))
                {
                    if (GameCursor.instance != null)
                        GameCursor.instance.SetCursor(GameCursor.CursorType.ZOOM);
                    // Dragging upward makes the offset negative, which increases the distance.
                    zoomOffset = (-Input.GetAxis("Mouse Y")) * Time.fixedDeltaTime * scrollSensitivity * 5.0f;

                    if (hasGame)
                    {
                        Engine.Get().tutorial.CompleteObjective(TutorialState.EObjective.HazZoom);
                    }
                }

                else if (Input.mouseScrollDelta.y > 0.001f || Input.mouseScrollDelta.y < -0.001f)
                {
                    // Only the scroll sign counts, so any scroll gives 1 * 0.02 * 20 = 0.4 units
                    // at the default timestep, whatever the scroll amount.
                    float dir = 0;
                    if (Input.mouseScrollDelta.y > 0)
                    {
                        dir = 1;
                    }
                    else if (Input.mouseScrollDelta.y < 0)
                    {
                        dir = -1;
                    }

                    zoomOffset = dir * Time.fixedDeltaTime * 20;

                    if (hasGame)
                    {
                        Engine.Get().tutorial.CompleteObjective(TutorialState.EObjective.HazZoom);
                    }
                }

                if (Loader.ActualScene != Loader.Escenario.Photocall_Cine && Loader.ActualScene != Loader.Escenario.Photocall_Present)
                {
                    if (Input.GetKey(KeyCode.Plus) || Input.GetKey(KeyCode.Minus) || Input.GetKey(KeyCode.KeypadPlus) || Input.GetKey(KeyCode.KeypadMinus))
                    {
                        float dir = 0;
                        if (Input.GetKey(KeyCode.Plus) || Input.GetKey(KeyCode.KeypadPlus))
                        {
                            dir = 1;
                        }
                        else if (Input.GetKey(KeyCode.Minus) || Input.GetKey(KeyCode.KeypadMinus))
                        {
                            dir = -1;
                        }

                        // By default this is 1 * 0.02 * 2 * 3 = 0.12 units per frame.
                        zoomOffset = dir * Time.fixedDeltaTime * scrollSensitivity * 3.0f;

                        if (hasGame)
                        {
                            Engine.Get().tutorial.CompleteObjective(TutorialState.EObjective.HazZoom);
                        }
                    }
                }

                // A positive offset moves closer. From 6, a scroll up gives 5.6, and the result is
                // held between distanceMin and distanceMax (4 and 8 by default).
                currentDistance = Mathf.Clamp(currentDistance - zoomOffset, distanceMin, distanceMax);
            }

            //GET INPUT VALUES
            if (DetectSpaceInput())
                return;



            
            // Yaw is wrapped into [0, 360) before clamping. Pitch is only clamped, -20 to 80 by
            // default. Holding Space returns above, so the pose is not updated that frame.
            x = NormalizeAngle(x);
            x = ClampAngle(x, xMinLimitRotation, xMaxLimitRotation);
            y = ClampAngle(y, yMinLimitRotation, yMaxLimitRotation);
            
            // The camera sits currentDistance back along the rotated -Z axis from the pivot. Yaw
            // 0, pitch 0, distance 6 and a pivot at the origin give (0, 0, -6).
            Quaternion rotation = Quaternion.Euler(y, x, 0);
            Vector3 negDistance = new Vector3(0.0f, 0.0f, -currentDistance);
            Vector3 position = rotation * negDistance + target.position;
            transform.position = position;

            // Once the player reaches xMax in a photocall scene, the camera eases toward a ground
            // point two units ahead of the player, with x no lower than xMin. The blend factor is
            // 5 * deltaTime, and the position still follows the orbit.
            if ((Loader.ActualScene == Loader.Escenario.Photocall_Cine || Loader.ActualScene == Loader.Escenario.Photocall_Present) && Game.instance.player[0].transform.position.x >= xMax)
            {
                Vector3 camForward = transform.forward;
                camForward.y = 0;
                Vector3 lookTarget = Game.instance.player[0].transform.position + camForward * 2.0f;
                lookTarget.x = Mathf.Clamp(lookTarget.x, xMin, float.MaxValue);
                lookTarget.y = 0;
                Vector3 lookDir = lookTarget - transform.position;
                Quaternion lookRotation = Quaternion.LookRotation(lookDir.normalized);
                transform.rotation = Quaternion.Lerp(transform.rotation, lookRotation, Time.deltaTime * 5.0f);
            }
            else if (Loader.ActualScene == Loader.Escenario.Photocall_Cine || Loader.ActualScene == Loader.Escenario.Photocall_Present)
            {
                // Other photocall frames ease toward the orbit rotation at 20 * deltaTime, and all
                // other scenes snap to it.
                transform.rotation = Quaternion.Lerp(transform.rotation, rotation, Time.deltaTime * 20.0f);
            }
            else
            {
                transform.rotation = rotation;
            }

        }
        else // AUTO MOVING / AUTO CONTROLLING CAMERA
        {
            // At the end the exact end pose is applied and the pivot moves to the new centre. Yaw
            // is re-read from the final rotation so manual control resumes without a jump, and
            // pitch already matches because the end rotation used it.
            if (lerpAuto >= 1)
            {
                autoMoving = false;
                target.position = futureCenter;
                transform.position = newAutoMovePosition;
                transform.rotation = newAutoMoveRotation;
                lerpAuto = 0;
                x = NormalizeAngle(transform.eulerAngles.y);
            }
            else
            {
                // Vector3.Slerp interpolates direction and length about the world origin, so the
                // camera arcs around the origin rather than moving in a straight line.
                transform.rotation = Quaternion.Slerp(startingAutoMoveRotation, newAutoMoveRotation, lerpAuto);
                transform.position = Vector3.Slerp(startingAutoMovePosition, newAutoMovePosition, lerpAuto);
                // lerpAuto can pass 1 on the last step, and the next frame then snaps to the exact
                // end pose.
                lerpAuto += Time.deltaTime * autoMoveSpeed;
            }
        }
    }


    /// <summary>
    /// Wraps an angle into [0, 360): -30 gives 330 and 725 gives 5.
    /// </summary>
    float NormalizeAngle(float angle)
    {
        angle %= 360;
        if (angle < 0)
        {
            angle += 360;
        }
        return angle;
    }

    /// <summary>
    /// Establece unos límites de rotación para un ángulo y los devuelve
    /// </summary>
    public static float ClampAngle(float angle, float min, float max)
    {
        // Only one turn is removed before the clamp, so 370 becomes 10 but 800 stays 440.
        if (angle < -360)
        {
            angle += 360;
        }
        if (angle > 360)
        {
            angle -= 360;
        }
        return Mathf.Clamp(angle, min, max);
    }
    /// <summary>
    /// These fields hold the current or pending transition: target centre, yaw, zoom percent, start
    /// and end poses, and progress.
    /// </summary>
    Vector3 futureCenter;
    float futureAngleY;
    float futureZoom;
    float lerpAuto = 0;
    Vector3 startingAutoMovePosition;
    Quaternion startingAutoMoveRotation;
    Vector3 newAutoMovePosition;
    Quaternion newAutoMoveRotation;
    bool autoMoving = false;
    /// <summary>
    /// sameOrientation keeps the current yaw instead of futureAngleY. pendingMove marks a request
    /// made while the GameObject was inactive.
    /// </summary>
    bool sameOrientation = false;
    bool pendingMove = false;
    /// <summary>
    /// Waits out loading, then waits while the active camera is not the main camera and this camera
    /// is disabled. It then plays a sound, computes the end pose and arms autoMoving. It ends after
    /// one pass and leaves the animation to LateUpdate.
    /// </summary>
    IEnumerator cMoveTowardsNewCenter(Vector3 _futureCenter, float _angleY = 0, bool _sameOrientation = false, float _zoom_percent = 0, float _speed = 0.7f)
    {
        while (hasGame && Game.instance.loading)
        {
            yield return null;
        }
        while (hasGame && Game.instance.cameras.GetActiveCamera() != Game.instance.cameras.mainCamera && !cam.enabled)
        {
            yield return null;
        }
        SoundManager.playSound("tutorial_zoom");
        _futureCenter.y = 0;
        sameOrientation = _sameOrientation;
        futureCenter = _futureCenter;
        futureAngleY = NormalizeAngle(_angleY);
        futureZoom = _zoom_percent;
        autoMoveSpeed = _speed;
        // A negative percent such as -1 keeps the current distance. Otherwise 1 means distanceMin
        // and 0 means distanceMax, so 0.25 with 4 and 8 gives 4 + 4 * 0.75 = 7, and the default of
        // 0 zooms fully out.
        if (futureZoom >= -0.000001f)
        {
            currentDistance = Mathf.Lerp(distanceMin, distanceMax, 1.0f - _zoom_percent);
        }

        //ROTATE CAMERA
        newAutoMoveRotation = Quaternion.Euler(y, sameOrientation ? x : futureAngleY, 0); ;
        // The end rotation keeps the current pitch and takes either the current yaw or the
        // requested one. The end position sits currentDistance behind the new centre, as in the
        // manual orbit.
        Vector3 negDistance = new Vector3(0.0f, 0.0f, -currentDistance);

        newAutoMovePosition = newAutoMoveRotation * negDistance + futureCenter;
        // The starting pose is taken once the waits pass, not when the request was made.
        startingAutoMovePosition = transform.position;
        startingAutoMoveRotation = transform.rotation;
        lerpAuto = 0;
        autoMoving = true;
        yield break;
    }
    /// <summary>
    /// Starts the coroutine when the GameObject itself is active. Otherwise it stores the request
    /// for OnEnable, and a newer request replaces an older stored one.
    /// </summary>
    public void MoveTowardsNewCenter(Vector3 _pos, float _angle, bool _sameRotation = false, float _zoom_percent = 0, float _speed = 0.7f)
    {
        pendingMove = false;
        if (gameObject.activeSelf)
            StartCoroutine(cMoveTowardsNewCenter(_pos, _angle, _sameRotation, _zoom_percent, _speed));
        else
        {
            this.futureCenter = _pos;
            this.futureAngleY = _angle;
            this.futureZoom = _zoom_percent;
            this.autoMoveSpeed = _speed;
            this.sameOrientation = _sameRotation;
            this.pendingMove = true;
        }
    }
    /// <summary>
    /// Stops any transition still waiting on loading or camera state, and does not mark that
    /// request pending again.
    /// </summary>
    private void OnDisable()
    {
        StopAllCoroutines();
    }

    private void OnEnable()
    {
        // Replays the stored request at speed 0.7.
        if (pendingMove)
        {
            pendingMove = false;
            StartCoroutine(cMoveTowardsNewCenter(this.futureCenter, this.futureAngleY, this.sameOrientation, this.futureZoom, 0.7f));
        }
    }
}
