/*
 * Drives an on-screen character dresser: each body-part category is a list of alternative
 * GameObjects, and Start leaves only the first of each active. Each IMGUI button in OnGUI advances
 * that category's index modulo the list length, hides every item and shows the chosen one. Skin
 * works differently: it cycles a tint on the first head's material, and the morphing button plays
 * one of three Animator states in turn. The indices are the only state the two methods share, so
 * Start must run before any click for the shown item to match its index.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class ChangingPieces : MonoBehaviour
{
    public Animator animChar;
    int indexSkin;
    int indexMouth = 0;
    int indexMouthTxt = 0;
    int indexEyebrows = 0;
    int indexTorso = 0;
    int indexHair = 0;
    int indexLegs = 0;
    int indexShoes = 0;
    int indexEyes = 0;
    private int indexHead;
    private int indexXtra = 0;
    private int indexMorph;
    /// <summary>
    /// State names passed to animChar.Play; they must match states in the assigned Animator
    /// controller.
    /// </summary>
    private List<string> estadosMorph = new List <string>{ "morphingStep1","morphingStep2", "morphingStep3"};

    public List<GameObject> hair = new List<GameObject>();
    public List<Texture2D> hairTextures = new List<Texture2D>();

    public List<GameObject> head = new List<GameObject>();
    public List<Texture2D> headTextures = new List<Texture2D>();

    public List<GameObject> eyebrows = new List<GameObject>();
    public List<Texture2D> eyebrowsTextures = new List<Texture2D>();

    public List<GameObject> eyes = new List<GameObject>();
    public List<Texture2D> eyesTextures = new List<Texture2D>();


    public List<GameObject> mouth = new List<GameObject>();
    public List<Texture2D> mouthTextures = new List<Texture2D>();

    public List<GameObject> torso = new List<GameObject>();
    public List<Texture2D> torsoTextures = new List<Texture2D>();

    public List<GameObject> legs = new List<GameObject>();
    public List<Texture2D> legsTextures = new List<Texture2D>();

    public List<GameObject> shoes = new List<GameObject>();
    public List<Texture2D> shoesTextures = new List<Texture2D>();

    public List<GameObject> xtra = new List<GameObject>();
    public List<Texture2D> xtraTextures = new List<Texture2D>();

    /// <summary>
    /// Vector4 converts implicitly to Color as RGBA; alpha stays 1 for all three tints.
    /// </summary>
    Color skinWhite = new Vector4(1f, 1f, 1f, 1f);
    Color skinTanned = new Vector4(0.859375f, 0.78125f, 0.78125f, 1f);
    Color skinBlack = new Vector4(0.734375f, 0.640625f, 0.54296875f, 1f);
   
    /// <summary>
    /// Filled in Start, so the skin button relies on Start having run; the modulo in OnGUI uses its
    /// length of 3.
    /// </summary>
    Color[] skinLista = new Color[3];

    private void Start()
    {
        skinLista[0] = skinWhite;
        skinLista[1] = skinTanned;
        skinLista[2] = skinBlack;
        Debug.Log(skinLista.Length);

        foreach(GameObject eye in eyes)
        {
            eye.SetActive(false);
        }
        // Indexing [0] throws ArgumentOutOfRangeException if the list is empty, so this and every
        // category below needs at least one entry.
        eyes[0].SetActive(true);

       foreach (GameObject hairType in hair)
            {
                hairType.SetActive(false);
            }
            hair[0].SetActive(true);



        foreach (GameObject eyebrow in eyebrows)
        {
            eyebrow.SetActive(false);
        }
        eyebrows[0].SetActive(true);


        //ahora lo de torso

        foreach (GameObject torsoPiece in torso)
        {
            torsoPiece.SetActive(false);
        }
        torso[0].SetActive(true);


        //ahora lo de mouth

        foreach (GameObject mouthPiece in mouth)
        {
            mouthPiece.SetActive(false);
        }
        mouth[0].SetActive(true);



        //ahora lo de las legs

        foreach (GameObject leggy in legs)
        {
            leggy.SetActive(false);
        }
        legs[0].SetActive(true);


        //talones
        foreach (GameObject heel in shoes)
        {
            heel.SetActive(false);
        }
        shoes[0].SetActive(true);

        //extrasssss

        foreach (GameObject xtraExtra in xtra)
        {
            xtraExtra.SetActive(false);
        }
        xtra[0].SetActive(true);
    }
    private void OnGUI()
    {

        // IMGUI buttons return true only for the event that completes the click, even though OnGUI
        // runs several times per frame; each button sits 40 pixels below the previous one.
        if( GUI.Button(new Rect(10, 30, 50, 30), "skin" ))
        {
            Debug.Log(skinLista.Length);
            // indexSkin starts at 0 (white), yet the first click moves to 1, so the sequence is
            // tanned, black, white, tanned and so on.
            indexSkin = (indexSkin+ 1 ) % skinLista.Length;
            // Only the first head object is tinted; Renderer.material gives it its own material
            // instance, so other renderers sharing the asset keep their color.
            Renderer head1 = head[0].GetComponent<Renderer>();
            head1.material.SetColor("_Color", skinLista[indexSkin]);
            
        }
        if (GUI.Button(new Rect(10, 70, 50, 30), "eyes"))
        {
            // The index advances first, then all items are hidden and one is shown; with 3 eyes
            // the index goes 0, 1, 2, 0. A Count of zero would throw DivideByZeroException here.
            indexEyes = (indexEyes+ 1 ) % eyes.Count;
            foreach (GameObject eye in eyes)
            {
                eye.SetActive(false);
            }
            eyes[indexEyes].SetActive(true);
        }
        if (GUI.Button(new Rect(10, 110, 50, 30), "shoes"))
        {
            // The same pattern holds for every category below: wrap the index, deactivate the
            // whole list, activate the chosen item.
            indexShoes =(indexShoes +1 ) % shoes.Count;
            foreach (GameObject o in shoes)
            {
                o.SetActive(false);
            }
            shoes[indexShoes].SetActive(true);
        }
        if (GUI.Button(new Rect(10, 150, 50, 30), "legs"))
        {
            indexLegs =(indexLegs +1 ) % legs.Count;
            foreach (GameObject o in legs)
            {
                o.SetActive(false);
            }
            legs[indexLegs].SetActive(true);
        }
        if (GUI.Button(new Rect(10, 190, 50, 30), "hair"))
        {
            indexHair =(indexHair +1 ) % hair.Count;
            foreach (GameObject o in hair)
            {
                o.SetActive(false);
            }
            hair[indexHair].SetActive(true);
        }
        if (GUI.Button(new Rect(10, 230, 50, 30), "torso"))
        {
            indexTorso =(indexTorso +1 ) % torso.Count;
            foreach (GameObject o in torso)
            {
                o.SetActive(false);
            }
            torso[indexTorso].SetActive(true);
        }
        if (GUI.Button(new Rect(10, 270, 50, 30), "eyebrows"))
        {
            indexEyebrows =(indexEyebrows +1 ) % eyebrows.Count;
            foreach (GameObject o in eyebrows)
            {
                o.SetActive(false);
            }
            eyebrows[indexEyebrows].SetActive(true);
        }
        if (GUI.Button(new Rect(10, 310, 50, 30), "mouth"))
        {
            indexMouth = (indexMouth + 1) % mouth.Count;
            foreach (GameObject o in mouth)
            {
                o.SetActive(false);
            }
            mouth[indexMouth].SetActive(true);
        }
        if (GUI.Button(new Rect(10, 350, 50, 30), "extras"))
        {
            indexXtra =(indexXtra +1 ) % xtra.Count;
            foreach (GameObject o in xtra)
            {
                o.SetActive(false);
            }
            xtra[indexXtra].SetActive(true);
        }
        if(GUI.Button(new Rect(10,390,50,30), "morphing"))
        {
            // indexMorph starts at 0, so the first click plays morphingStep2, then morphingStep3,
            // then morphingStep1.
            indexMorph = (indexMorph + 1) % estadosMorph.Count;
            // Play switches straight into the state without a blended transition, interrupting
            // whatever the Animator was showing.
            animChar.Play(estadosMorph[indexMorph]);
            Debug.Log(estadosMorph.Count);
        }
    }
   
}
