/*
 * Rebuilds a character's look from an AvatarData. It loads an avatar, a body animator controller
 * and a face animator controller, then a prefab and texture for each piece type, taking each asset
 * from AvatarCombination's cache when its path is a key there and from Resources otherwise. Piece
 * prefabs are instantiated under the combiner's transform, their materials are tinted and
 * textured, and their skinned meshes are rebound by bone name onto one shared Bip001 skeleton. The
 * body and face animation frames playing before the rebuild are saved first and replayed
 * afterwards. usedGameObjects survives between calls, so a piece whose prefab has not changed
 * keeps its instance.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PlayerCustomizer : MonoBehaviour
{
    /// <summary>
    /// Must be assigned before cCustomize runs. Its gameObject carries the body Animator, its root
    /// holds the live skeleton, and its originalRoot is the prefab instantiated whenever that
    /// skeleton is missing.
    /// </summary>
    public SkinnedMeshCombiner smc = null;
    /// <summary>
    /// Used as a cache key and a Resources path. For any sex other than Male, " fem" is appended to
    /// it before lookup.
    /// </summary>
    public string animator_controller_to_use = "Animator/Bip Controller";
    public bool useFaceAnimations = true;
    public string animator_face_to_use = "Animator/Face Controller";
    /// <summary>
    /// Filled by AddAnimator during cCustomize. Near the end of cCustomize, every enabled animator
    /// in it gets the saved body frame replayed or the idle state started.
    /// </summary>
    public List<Animator> animatorsBasic = null;

    private AvatarData currentAvatar = null;
    private Avatar myAvatar = null;
    private RuntimeAnimatorController animController = null;
    private RuntimeAnimatorController animControllerExpression = null;

    /// <summary>
    /// These six fields hold the body and face animator state captured at the start of cCustomize.
    /// The two revert flags decide whether that state is replayed once the rebuild is done.
    /// </summary>
    private float lastNormalizedTime = 0;
    private int lastAnimation = -1;
    private bool revertToOriginalAnimatorFrame = false;
    private int lastFaceAnimation = -1;
    private float lastFaceNormalized = 0f;
    private bool revertToOriginalFrameFace = false;

    /// <summary>
    /// usedTextures and usedPrefabs are keyed by piece type and cleared at the start of every
    /// cCustomize. usedGameObjects is not cleared there, so it still holds the previous call's
    /// instances and can reuse them.
    /// </summary>
    private Dictionary<PieceData.Type, Texture> usedTextures = new Dictionary<PieceData.Type, Texture>();
    private Dictionary<PieceData.Type, Object> usedPrefabs = new Dictionary<PieceData.Type, Object>();
    private Dictionary<PieceData.Type, GameObject> usedGameObjects = new Dictionary<PieceData.Type, GameObject>();
    /// <summary>
    /// The Animator on the skeleton's eye bone. It is assigned near the end of cCustomize and can
    /// be read or replaced through GetAnimatorExpression and SetAnimatorExpression.
    /// </summary>
    private Animator animExpression;

    /// <summary>
    /// This replaces whatever list was assigned in the inspector with an empty one, so the Clear at
    /// the start of cCustomize works on a non-null list after Start has run.
    /// </summary>
    private void Start()
    {
        animatorsBasic = new List<Animator>();
    }

    /// <summary>
    /// Returns true when the first child has no SkinnedMeshRenderer. cCustomize moves the Bip001
    /// skeleton to child 0, so after a rebuild this checks that skeleton object. GetChild(0) throws
    /// if there are no children.
    /// </summary>
    public bool isReadyToCombine()
    {
        return transform.GetChild(0).GetComponent<SkinnedMeshRenderer>() == null;
    }

    public AvatarData GetCurrentAvatar()
    {
        return currentAvatar;
    }

    /// <summary>
    /// cCustomize does all its work before its only yield, so the rebuild and the callback both
    /// finish inside this call. Event listeners are always attached on this path.
    /// </summary>
    public void Customize(AvatarData data, Callback_OnFinishedCustomize _callback = null, bool visibleOnFinish = false)
    {
        StartCoroutine(cCustomize(data, _callback, visibleOnFinish, false));
    }

    public void CombineCurrent(bool packMaterials = false, int texResolution = 1024, Callback_OnSinishedCombine callback = null)
    {
        StartCoroutine(cCombine(packMaterials, texResolution, callback));
    }

    /// <summary>
    /// Invokes the callback at once and ends.
    /// </summary>
    public IEnumerator cCombine(bool packMaterials = true, int texResolution = 1024, Callback_OnSinishedCombine callback = null)
    {
        if (callback != null)
        {
            callback();
        }
        yield break;
    }

    public IEnumerator cCustomize(AvatarData data, Callback_OnFinishedCustomize _callback = null, bool visibleOnFinish = true, bool ignoreEventsListener = false)
    {
        // Stored before any work, so GetCurrentAvatar already returns the new data while the
        // rebuild is running.
        currentAvatar = data;

        // usedGameObjects is left intact here, so the second loop can compare old instances
        // against the newly resolved prefabs.
        animatorsBasic.Clear();
        usedTextures.Clear();
        usedPrefabs.Clear();
        myAvatar = null;
        animController = null;
        animControllerExpression = null;
        revertToOriginalAnimatorFrame = false;
        revertToOriginalFrameFace = false;

        // Saves the body animator's current state hash and normalized time, first from an Animator
        // on the combiner's own object and otherwise from one in its children. If the Animator is
        // not initialized, the revert flag is still set and the values from the previous call are
        // kept.
        if (smc.gameObject)
        {
            Animator currentAnimatorRoot = smc.gameObject.GetComponent<Animator>();
            if (currentAnimatorRoot != null)
            {
                if (currentAnimatorRoot.isInitialized)
                {
                    AnimatorStateInfo animatorInfo = currentAnimatorRoot.GetCurrentAnimatorStateInfo(0);
                    lastNormalizedTime = animatorInfo.normalizedTime;
                    lastAnimation = animatorInfo.fullPathHash;
                }
                revertToOriginalAnimatorFrame = true;
            }
            else
            {
                currentAnimatorRoot = smc.GetComponentInChildren<Animator>();
                if (currentAnimatorRoot != null)
                {
                    if (currentAnimatorRoot.isInitialized)
                    {
                        AnimatorStateInfo animatorInfo = currentAnimatorRoot.GetCurrentAnimatorStateInfo(0);
                        lastNormalizedTime = animatorInfo.normalizedTime;
                        lastAnimation = animatorInfo.fullPathHash;
                    }
                    revertToOriginalAnimatorFrame = true;
                }
            }

            // The face state comes from the Animator on the BipedBones eye bone of the existing
            // skeleton. It is replayed on the rebuilt eye-bone Animator at the end.
            if (smc.root)
            {
                Animator animBaseFace = smc.root.gameObject.GetComponent<BipedBones>().eyeBone.GetComponent<Animator>();
                if (animBaseFace.isInitialized)
                {
                    AnimatorStateInfo animatorInfo = animBaseFace.GetCurrentAnimatorStateInfo(0);
                    lastFaceAnimation = animatorInfo.fullPathHash;
                    lastFaceNormalized = animatorInfo.normalizedTime;
                }
                revertToOriginalFrameFace = true;
            }
        }

        // A SkinnedMeshRenderer on the combiner means the character was previously combined into
        // one mesh. The old renderer, Animator and skeleton are torn down, and the body frame is
        // no longer restored, so the body animators start the idle state instead.
        SkinnedMeshRenderer smr = smc.GetComponent<SkinnedMeshRenderer>();
        if (smr != null)
        {
            revertToOriginalAnimatorFrame = false;
            Destroy(smr);
            // DestroyImmediate is used rather than Destroy because a deferred destroy would leave
            // the old Animator in place. AddAnimator's GetComponent could then return it instead
            // of the new one. Likewise the immediate destroy of root makes the check below true in
            // this same call, so a fresh skeleton is built.
            DestroyImmediate(smc.GetComponent<Animator>());
            smc.gameObject.AddComponent<Animator>();
            DestroyImmediate(smc.root);
        }

        // When there is no skeleton, one is instantiated from originalRoot. It is named Bip001,
        // the same name as the per-piece skeleton copies that are deleted after bone rebinding.
        if (!smc.root)
        {
            smc.root = InstantiatePrefab(smc.originalRoot);
            smc.root.name = "Bip001";
            smc.root.transform.SetParent(smc.transform, false);
        }

        Dictionary<string, Object> cache = AvatarCombination.instance.cachedData;

        string avatar_path = data.GetAvatarPath();
        if (cache.ContainsKey(avatar_path))
        {
            myAvatar = cache[avatar_path] as Avatar;
        }
        else
        {
            myAvatar = Resources.Load(avatar_path, typeof(Avatar)) as Avatar;
        }

        // For example, a Male avatar loads "Animator/Bip Controller", and any other sex loads
        // "Animator/Bip Controller fem".
        string anim_path = data.sex == AvatarData.ESex.Male ? animator_controller_to_use : animator_controller_to_use + " fem";
        if (cache.ContainsKey(anim_path))
        {
            animController = cache[anim_path] as RuntimeAnimatorController;
        }
        else
        {
            animController = Resources.Load(anim_path, typeof(RuntimeAnimatorController)) as RuntimeAnimatorController;
        }

        string anim_expression_path = animator_face_to_use;
        if (cache.ContainsKey(anim_expression_path))
        {
            animControllerExpression = cache[anim_expression_path] as RuntimeAnimatorController;
        }
        else
        {
            animControllerExpression = Resources.Load(anim_expression_path, typeof(RuntimeAnimatorController)) as RuntimeAnimatorController;
        }

        // The first pass only resolves assets. Each piece type gets a prefab entry and a texture
        // entry from the cache or from Resources; nothing is instantiated here.
        foreach (var currentType in PieceData.PieceDataValuesHelper)
        {
            string texture_path_hat = string.Empty;
            // When the avatar has a non-empty hat path, hair is skipped entirely. Hair then has no
            // usedPrefabs entry, so the second pass destroys any hair instance left over from a
            // previous call.
            if (currentType == PieceData.Type.hair && data.GetGenericPartAndTexture(ref texture_path_hat, PieceData.Type.hat) != string.Empty)
            {
                continue;
            }
            string texture_path = string.Empty;
            string path = data.GetGenericPartAndTexture(ref texture_path, currentType);
            // Skin never gets a prefab entry; only its texture is resolved and used to texture
            // skin materials on other pieces. A cached entry is stored even when it is null, and
            // an error is logged only if the path was non-empty.
            if (cache.ContainsKey(path) && currentType != PieceData.Type.skin)
            {
                if (usedPrefabs.ContainsKey(currentType))
                {
                    usedPrefabs[currentType] = cache[path];
                }
                else
                {
                    usedPrefabs.Add(currentType, cache[path]);
                }

                if (path != string.Empty && usedPrefabs[currentType] == null)
                {
                    Debug.LogError("Could not find prefab: " + path);
                }
            }
            else if (path != string.Empty && currentType != PieceData.Type.skin)
            {
                if (usedPrefabs.ContainsKey(currentType))
                {
                    usedPrefabs[currentType] = Resources.Load(path, typeof(Object));
                }
                else
                {
                    usedPrefabs.Add(currentType, Resources.Load(path, typeof(Object)));
                }

                if (path != string.Empty && usedPrefabs[currentType] == null)
                {
                    Debug.LogError("Could not find prefab: " + path + " " + currentType.ToString());
                }
            }

            // Textures follow the same cache-then-Resources rule as prefabs. An empty texture path
            // that is not a cache key leaves the type with no texture entry, so its materials keep
            // their current textures.
            if (cache.ContainsKey(texture_path))
            {
                if (usedTextures.ContainsKey(currentType))
                {
                    usedTextures[currentType] = cache[texture_path] as Texture;
                }
                else
                {
                    usedTextures.Add(currentType, cache[texture_path] as Texture);
                }
                if (texture_path != string.Empty && usedTextures[currentType] == null)
                {
                    Debug.LogError("Could not find texture: " + texture_path);
                }
            }
            else if (texture_path != string.Empty)
            {
                if (usedTextures.ContainsKey(currentType))
                {
                    usedTextures[currentType] = Resources.Load(texture_path, typeof(Texture)) as Texture;
                }
                else
                {
                    usedTextures.Add(currentType, Resources.Load(texture_path, typeof(Texture)) as Texture);
                }
                if (usedTextures[currentType] == null)
                {
                    Debug.LogError("Could not find texture: " + texture_path);
                }
            }
        }

        // The second pass instantiates or reuses pieces and styles their materials. Skin and
        // eyebrows are skipped here, so neither is instantiated by this loop.
        Color colorSkin = data.GetCurrentColor(PieceData.Type.skin);
        foreach (var currentType in PieceData.PieceDataValuesHelper)
        {
            if (currentType == PieceData.Type.skin)
            {
                continue;
            }
            if (currentType == PieceData.Type.eyebrows)
            {
                continue;
            }

            if (usedPrefabs.ContainsKey(currentType))
            {
                Object prefab = usedPrefabs[currentType];
                if (prefab)
                {
                    GameObject go;
                    // Mouth and eyes are always recreated. Other pieces are recreated only when
                    // the old instance's name does not contain the new prefab's name, which
                    // InstantiatePrefab copies onto the instance. For example, an existing
                    // "shirt_01" instance is replaced when the prefab becomes "shirt_02" and kept
                    // when it stays "shirt_01".
                    if (!usedGameObjects.ContainsKey(currentType))
                    {
                        usedGameObjects.Add(currentType, InstantiatePrefab(prefab));
                        go = usedGameObjects[currentType];
                    }
                    else if (currentType == PieceData.Type.mouth || currentType == PieceData.Type.eyes || !usedGameObjects[currentType].name.Contains(prefab.name))
                    {
                        DestroyImmediate(usedGameObjects[currentType]);
                        usedGameObjects.Remove(currentType);
                        usedGameObjects.Add(currentType, InstantiatePrefab(prefab));
                        go = usedGameObjects[currentType];
                    }
                    else
                    {
                        go = usedGameObjects[currentType];
                    }
                    if (go)
                    {
                        Renderer rend = go.GetComponentInChildren<Renderer>();
                        // A piece with no Renderer skips all styling. For eyes and mouth this also
                        // skips their attachment to the eye bone.
                        if (rend == null)
                        {
                            continue;
                        }

                        // Hidden until bone rebinding is done. The final loop over all child
                        // renderers enables it again.
                        rend.enabled = false;

                        Color colorPart = data.GetCurrentColor(currentType);
                        // Reading rend.materials gives this renderer its own material instances,
                        // so the colour and texture changes below do not touch the shared prefab
                        // materials.
                        foreach (Material m in rend.materials)
                        {
                            // The shader is swapped only when Game.instance exists and its place
                            // is null, and never on sprites, eyes or mouth. Materials whose shader
                            // name contains "Double" take the double-sided replacement when one is
                            // set.
                            if (Game.instance != null && Game.instance.place == null && !(rend is SpriteRenderer) && currentType != PieceData.Type.eyes && currentType != PieceData.Type.mouth)
                            {
                                if (m.shader.name.Contains("Double") && Game.instance.myShaderDoubleSided != null)
                                {
                                    m.shader = Game.instance.myShaderDoubleSided;
                                }
                                else if (Game.instance.myShader != null)
                                {
                                    m.shader = Game.instance.myShader;
                                }
                            }

                            bool isSpecial = false;
                            // For hats, the material name has " (Instance)" and every space
                            // removed and is split on '_'. If the last segment is one of the three
                            // listed suffixes, the material takes the hair colour and skips the
                            // rest of the styling. For example, "hat band_01 (Instance)" becomes
                            // "hatband_01", its last segment is "01", and so it is tinted with the
                            // hair colour.
                            if (currentType == PieceData.Type.hat)
                            {
                                string m_name = m.name.Replace(" (Instance)", string.Empty);
                                m_name = m_name.Replace(" ", string.Empty);
                                string[] aux = m_name.Split('_');
                                if (aux.Length > 0)
                                {
                                    string lastPartOfName = aux[aux.Length - 1];
                                    if (lastPartOfName == "10" || lastPartOfName == "01" || lastPartOfName == "04")
                                    {
                                        m.color = data.GetCurrentColor(PieceData.Type.hair);
                                        isSpecial = true;
                                    }
                                }
                            }

                            if (!isSpecial)
                            {
                                // A material whose name contains "skin" takes the skin texture and
                                // skin colour, whatever piece it sits on. Eyes keep their own
                                // colour.
                                if (m.name.Contains("skin"))
                                {
                                    if (usedTextures.ContainsKey(PieceData.Type.skin))
                                    {
                                        m.mainTexture = usedTextures[PieceData.Type.skin];
                                    }
                                    if (currentType != PieceData.Type.eyes)
                                    {
                                        m.color = colorSkin;
                                    }
                                }
                                else
                                {
                                    if (usedTextures.ContainsKey(currentType) && usedTextures[currentType] != null)
                                    {
                                        m.mainTexture = usedTextures[currentType];
                                    }
                                    // Eyes are never tinted, and any material whose name contains
                                    // "nocol" in any letter case keeps its own colour.
                                    if(currentType != PieceData.Type.eyes && !m.name.ToLower().Contains("nocol"))
                                    {
                                        m.color = colorPart;
                                    }
                                }
                                // The emission colour keeps the piece colour's hue, doubles its
                                // saturation up to a cap of 1 and fixes the value at 0.2. For
                                // example, saturation 0.3 becomes 0.6 and saturation 0.7 is capped
                                // at 1.
                                if (m.name.Contains("cloth_whiteBase"))
                                {
                                    float h;
                                    float s;
                                    float v;
                                    UtilsColor.RGBToHSV(colorPart, out h, out s, out v);
                                    s *= 2;
                                    if(s > 1)
                                    {
                                        s = 1;
                                    }
                                    v = 0.2f;
                                    m.SetColor("_EmissionColor", UtilsColor.HSVToRGB(h, s, v));
                                }
                                // By default the emission map is the main texture. For "brillo"
                                // materials, a cache entry named after the main texture plus
                                // "_brillo" replaces it.
                                m.SetTexture("_EmissionMap", m.mainTexture);
                                if (m.name.Contains("brillo") && cache.ContainsKey(m.mainTexture.name + "_brillo"))
                                {
                                    m.SetTexture("_EmissionMap", cache[m.mainTexture.name + "_brillo"] as Texture);
                                }
                            }
                        }
                        // Eyes and mouth are reparented onto the eye bone so they follow it. The
                        // local position, rotation and scale set right afterwards override
                        // whatever the world-position-preserving parent call produced.
                        if (currentType == PieceData.Type.eyes)
                        {
                            go.name = "eyes_m_base";
                            go.transform.SetParent(smc.root.GetComponent<BipedBones>().eyeBone, true);
                            go.transform.localPosition = new Vector3(1.161f, 0.019f, 0f);
                            go.transform.localRotation = Quaternion.Euler(360, -90.00009f, 179.9999f);
                            go.transform.localScale = Vector3.one;
                        }
                        else if (currentType == PieceData.Type.mouth)
                        {
                            go.transform.SetParent(smc.root.GetComponent<BipedBones>().eyeBone, true);
                            go.name = "mouth_m_base";
                            go.transform.localPosition = new Vector3(1.160961f, 0.01934419f, 0f);
                            go.transform.localRotation = Quaternion.Euler(360, -90.00009f, 179.999f);
                            go.transform.localScale = Vector3.one;
                        }
                    }
                }
            }
            else
            {
                // A type with no usedPrefabs entry loses its previous instance, which is how
                // pieces that were removed from the avatar disappear.
                if (usedGameObjects.ContainsKey(currentType))
                {
                    DestroyImmediate(usedGameObjects[currentType]);
                    usedGameObjects.Remove(currentType);
                }
            }
        }

        // Keeps the skeleton at child 0, which is the child isReadyToCombine inspects.
        smc.root.transform.SetAsFirstSibling();

        AddAnimator(smc.gameObject, true, ignoreEventsListener: ignoreEventsListener);

        // Each skinned piece is rebound by bone name to the character's skeleton. The root bone is
        // swapped when its name is found. Only bones whose names exist in the skeleton are kept,
        // in their original order, and the piece's own Bip001 copy is then destroyed.
        Dictionary<string, Transform> originalBones = smc.root.GetComponent<BipedBones>().GetBones();
        foreach (PieceData.Type t in PieceData.PieceDataValuesHelper)
        {
            if (usedGameObjects.ContainsKey(t))
            {
                GameObject g = usedGameObjects[t];
                Renderer rend = g.GetComponentInChildren<Renderer>();
                if (rend is SkinnedMeshRenderer)
                {
                    SkinnedMeshRenderer piece_smr = rend as SkinnedMeshRenderer;

                    List<Transform> usedBones = new List<Transform>();
                    GameObject originalBipLocal = piece_smr.rootBone.gameObject;
                    if (originalBones.ContainsKey(piece_smr.rootBone.name)) //original bip in the character
                    {
                        piece_smr.rootBone = originalBones[piece_smr.rootBone.name];
                    }

                    foreach (Transform local_bone in piece_smr.bones)
                    {
                        if (originalBones.ContainsKey(local_bone.name))
                        {
                            usedBones.Add(originalBones[local_bone.name]);
                        }
                    }

                    piece_smr.bones = usedBones.ToArray();

                    Transform toDestroy = g.transform.FindChild("Bip001");

                    if (toDestroy)
                    {
                        Destroy(toDestroy.gameObject);
                    }
                }
            }
        }

        // Disabled animators are skipped. When a frame was saved, the animator plays it only if it
        // has that state hash, and otherwise is left as it is. When no frame was saved, as after
        // tearing down a combined mesh, it plays "anim_stand_idle" from time 0.
        foreach (Animator a in animatorsBasic)
        {
            if (!a.enabled) continue;

            if (revertToOriginalAnimatorFrame)
            {
                if (a.HasState(0, lastAnimation))
                {
                    a.Play(lastAnimation, 0, lastNormalizedTime);
                }
            }
            else
            {
                a.Play("anim_stand_idle", 0, 0);
            }
        }

        foreach (Renderer r in gameObject.GetComponentsInChildren<Renderer>())
        {
            r.enabled = true;
        }

        // The face animator gets the saved state once, then its controller is cleared and
        // reassigned so it takes the face controller afresh. The saved state is played a second
        // time after that reassignment, and that second call is the one that determines the final
        // face frame.
        BipedBones bipBones = smc.root.GetComponent<BipedBones>();
        animExpression = bipBones.eyeBone.gameObject.GetComponent<Animator>();

        if (revertToOriginalFrameFace && animExpression.HasState(0, lastFaceAnimation))
        {
            animExpression.Play(lastFaceAnimation, 0, lastFaceNormalized);
        }

        animExpression.runtimeAnimatorController = null;
        animExpression.runtimeAnimatorController = animControllerExpression;

        if (revertToOriginalFrameFace)
        {
            animExpression.Play(lastFaceAnimation, 0, lastFaceNormalized);
        }

        // Runs synchronously, inside the same frame the coroutine started in.
        if (_callback != null)
        {
            _callback();
        }

        yield break;
    }

    public Animator GetAnimatorExpression()
    {
        return animExpression;
    }

    public void SetAnimatorExpression(Animator _animExpression)
    {
        animExpression = _animExpression;
    }

    /// <summary>
    /// Drops the piece references so Resources.UnloadUnusedAssets can free assets nothing else
    /// holds. Textures are kept unless materials were packed. Because usedGameObjects is emptied,
    /// the next cCustomize instantiates every piece again rather than reusing any.
    /// </summary>
    public void ReleaseMemory(bool didPackMaterials)
    {
        if (didPackMaterials)
        {
            usedTextures.Clear();
        }
        usedPrefabs.Clear();
        usedGameObjects.Clear();
        Resources.UnloadUnusedAssets();
    }

    private void AddExtras()
    {
        if (usedPrefabs.ContainsKey(PieceData.Type.eyes))
        {
            Object prefab = usedPrefabs[PieceData.Type.eyes];
            if (prefab)
            {
                GameObject go = InstantiatePrefab(prefab);
                if (go)
                {
                    Renderer rend = go.GetComponentInChildren<Renderer>();
                    rend.enabled = false;
                    foreach (Material m in rend.materials)
                    {
                        if (m.name.Contains("skin"))
                        {
                            m.mainTexture = usedTextures[PieceData.Type.skin];
                        }
                        else
                        {
                            m.mainTexture = usedTextures[PieceData.Type.eyes];
                        }
                    }
                    go.name = "eyes_m_base";
                    go.transform.SetParent(smc.root.GetComponent<BipedBones>().eyeBone, true);
                    go.transform.localPosition = new Vector3(1.161f, 0.025f, 0f);
                    go.transform.localRotation = Quaternion.Euler(360,-90.00009f, 179.9999f);
                    go.transform.localScale = Vector3.one;
                }
            }
        }
        if (usedPrefabs.ContainsKey(PieceData.Type.mouth))
        {
            Object prefab = usedPrefabs[PieceData.Type.mouth];
            if (prefab)
            {
                GameObject go = InstantiatePrefab(prefab);
                if (go)
                {
                    Renderer rend = go.GetComponentInChildren<Renderer>();
                    rend.enabled = false;
                    foreach (Material m in rend.materials)
                    {
                        if (m.name.Contains("skin"))
                        {
                            m.mainTexture = usedTextures[PieceData.Type.skin];
                        }
                        else
                        {
                            m.mainTexture = usedTextures[PieceData.Type.mouth];
                        }
                    }
                    go.transform.SetParent(smc.root.GetComponent<BipedBones>().eyeBone, true);
                    go.name = "mouth_m_base";
                    go.transform.localPosition = new Vector3(1.160961f, 0.01934419f, 0f);
                    go.transform.localRotation = Quaternion.Euler(360, -90.00009f, 179.9999f);
                    go.transform.localScale = Vector3.one;
                }
            }
        }
    }

    /// <summary>
    /// Only the isBoss path does anything, and it needs an existing Animator on go. It assigns the
    /// loaded avatar and body controller, clearing the controller first. AlwaysAnimate keeps the
    /// animation running even when the object is not visible. The animator is registered for frame
    /// replay, and one events handler is added unless ignoreEventsListener is set.
    /// </summary>
    private void AddAnimator(GameObject go, bool isBoss, bool ignoreEventsListener = false)
    {
        if (go)
        {
            if (isBoss)
            {
                Animator anim = go.GetComponent<Animator>();

                if (anim == null)
                {
                    return;
                }
                anim.avatar = myAvatar;
                anim.runtimeAnimatorController = null;
                anim.runtimeAnimatorController = animController;
                anim.cullingMode = AnimatorCullingMode.AlwaysAnimate;
                animatorsBasic.Add(anim);

                if (!ignoreEventsListener)
                {
                    CharacterAnimationEventsHandler charHandler = anim.gameObject.GetComponent<CharacterAnimationEventsHandler>();
                    if (charHandler == null)
                    {
                        anim.gameObject.AddComponent<CharacterAnimationEventsHandler>();
                    }
                }
            }
        }
    }

    /// <summary>
    /// Returns null for a null prefab. The instance is named exactly after the prefab, without
    /// Unity's "(Clone)" suffix, which the reuse check in cCustomize depends on. It is parented
    /// under the combiner with an identity local transform.
    /// </summary>
    private GameObject InstantiatePrefab(Object prefab)
    {
        if (prefab == null)
        {
            return null;
        }
        GameObject go = GameObject.Instantiate(prefab) as GameObject;
        go.name = prefab.name;
        go.transform.SetParent(smc.transform, true);
        go.transform.localPosition = Vector3.zero;
        go.transform.localRotation = Quaternion.identity;
        go.transform.localScale = Vector3.one;
        return go;
    }

    /// <summary>
    /// Both callbacks take no arguments and are invoked directly when the coroutines finish.
    /// </summary>
    public delegate void Callback_OnFinishedCustomize();
    public delegate void Callback_OnSinishedCombine();
}
