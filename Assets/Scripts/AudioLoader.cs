/*
 * Keeps one scene-surviving AudioLoader that indexes serialized voice entries by animation name
 * and loads the matching clips from Resources. Awake keeps the first instance, destroys later
 * duplicates, and groups AudiosParsed into DictionaryAudios. findByAnimationName strips tag
 * fragments from an animation clip name and returns it only when voice entries exist for it.
 * GiveMeVoiceClip then picks the entry matching sex, main-character flag and voice type, and loads
 * it from that voice type's folder. AudiosToAnims is a static table pairing descriptive labels
 * with animation names.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// 
/// Script para gestionar los audios a cargar dinamicamente
/// 
/// </summary>
public class AudioLoader : MonoBehaviour
{

    #region AudiosinAnim

    /// <summary>
    /// Key is a descriptive label and value an animation name; keys must be unique, because the
    /// initializer calls Add and a repeated key throws while the type is initialized.
    /// </summary>
    public static Dictionary<string, string> AudiosToAnims = new Dictionary<string, string>()
    {
        {"limpiar", "clean_takegarbage"},
        {"estudiar", "study_in"},
        {"Colaborador en PC", "colaborator_pc_ini"},
        {"Colaborador loop PC", "colaborator_pc_loop"},
        {"Colaborador consola portatil", "colaborator_portable"},
        {"Colaborador en tablet", "colaborator_tablet"},
        {"Colaborador en consola", "colaborator_console"},
        {"Colaborador en movil", "colaborator_mobile"},
        {"Colaborador acuerdo", "colaborator_shakeHands"},
        {"Colaborador romper", "colaborator_break"},
        {"Cocinar", "cook_idle"},
        {"Vestidor cambiar pants", "changeLegs"},
        {"Vestidor cambiar zapatos", "changeShoes"},
        {"Vestidor cambiar pelo", "changeHair"},
        {"Vestidor cambiar camiseta", "changeTorso"},
        {"Gimnasio", "anym_gym_idle"},
        {"Tocar Micro", "SitMusic_micro_idle"},
        {"Tocar Micro hard", "SitMusic_micro_hard_idle"},
        {"Comer nevera", "nevera_in"},
        {"Comer nevera grande", "neveraBig_in"},
        {"Beber nevera", "neveraDrink_in"},
        {"Beber nevera grande", "neveraDrinkBig_in"},
        {"Telefono", "phonecall_in"},
        {"Jugar consola cansado", "play_idle_tired"},
        {"Jugar consola celebrar", "play_celebration"},
        {"Convencion speaker A", "convention_speakerA_idle"},
        {"Convencion speaker B", "convention_speakerB_idle"},
        {"Convencion hablar en publico", "publicspeech"},
        {"Romance pedir cita NO", "romance_askDate_no"},
        {"Romance pedir cita SI", "romance_askDate_yes"},
        {"Romance pedir matrimonio NO", "romance_askEngage_no"},
        {"Romance pedir matrimonio SI", "romance_askEngage_yes"},
        {"Romance romper", "romance_break"},
        {"Romance flirtear NO", "romance_flirt_no"},
        {"Romance flirtear SI", "romance_flirt_yes"},
        {"Romance regalar flores", "romance_flowers"},
        {"Romance abrazar", "romance_hugh"},
        {"Romance besar NO", "romance_kiss_no"},
        {"Romance besar SI", "romance_kiss_yes"},
        {"Romance besar pasion", "romance_kisspassion"},
        {"Romance boda 1", "romance_marry01"},
        {"Romance boda 2", "romance_marry02"},
        {"Tecleando intenso", "sit_typing_intense"},
        {"Tecleando on fire", "sit_typing_boosted"},
        {"Tecleando cansado", "sit_typing_tired"},
        {"Tecleando dormido", "sit_typing_sleep"},
        {"PC Pensando", "sit_think_idle"},
        {"Tecleando exito", "sit_hurra"},
        {"Tecleando decepcion", "sit_disapoint"},
        {"Tecleando chat", "sit_chat"},
        {"Dormir", "goToSleep_OK"},
        {"Beber vaso", "stand_glass_drink"},
        {"Selfie", "stand_selfie"},
        {"Tomar foto", "stand_takephoto"},
        {"Exito", "stand_target_done"},
        {"Pensando", "stand_think_idle"},
        {"Hablar acalorado", "talking_heated"},
        {"Hablar risas", "talking_laughing"},
        {"Hablar neutral", "talking_neutral"},
        {"Desempaquetar", "box_in"},
        {"Caminar Cansado", "walk_tired"},
        {"Arrow Entrar", "arrow_in"},
        {"Arrow Salir", "arrow_out"},
        {"Arrow Disparar flecha", "arrow_shot"},
        {"Arrow Correr", "arrow_run"},
        {"Caminar con aspirador", "chacha_aspire_walk2"},
        {"Parada aspirador", "chacha_aspire_idle2"},
        {"Ruido molesto", "noiseStunned"},
        {"DJ pinchando", "DJ"},
        {"Terror fuego", "fire_scared"},
        {"Bombero con manguera", "fireman_fireout"},
        {"Bombero tirar puerta", "fireman_kickdoor"},
        {"Bombero correr", "fireman_run"},
        {"Fantasma aparece", "ghost_appears"},
        {"Miedo Fantasma aparece", "ghost_scared"},
        {"Miedo Fantasma idle", "ghost_scared_idle"},
        {"Madre bronca", "mom_nag"},
        {"Madre felicita", "mom_congratulate"},
        {"Madre regalo", "mom_givePresent"},
        {"Madre paga", "mom_pay"},
        {"Madre castigo quitar monitor", "mom_TakeMonitor_PC02"},
        {"Multa", "police_fee"},
        {"Policia correr", "police_run"},
    };
    #endregion


    //SINGLETON PATTERN
    public static AudioLoader instance;
    public enum PaintOrder
    {
        NormalOrder,
        SexOrder
    }

    /// <summary>
    /// Underlying values are None=0, Normal=1, High=2 and Low=3, which match the voiceType numbers
    /// that GiveMeVoiceClip maps to the normal, high and low folders.
    /// </summary>
    public enum ShowVoice { None, Normal, High, Low }
    public PaintOrder paintOrder;
    public ShowVoice showVoice;
    public ShowVoice addVoice;
    public string filter;
    public int minRange;
    public int maxRange;
    public List<UnityEngine.Object> AudioList = new List<UnityEngine.Object>(1);
    /// <summary>
    /// Serialized source of DictionaryAudios; it is read only in Awake, so entries added or removed
    /// later through AddNew or Remove do not reach the lookup.
    /// </summary>
    public List<AudioParsed> AudiosParsed = new List<AudioParsed>(1); 
    /// <summary>
    /// One key per animName, each holding every variant (sex, main character, voice type) recorded
    /// for that animation.
    /// </summary>
    public Dictionary<string, List<AudioParsed>> DictionaryAudios = new Dictionary<string, List<AudioParsed>>();
    /// <summary>
    /// Resources-relative folder prefixes; an entry's fullName is appended directly, so each must
    /// end with a slash.
    /// </summary>
    private string normalPath = "Audio/Voices/Voces Normal/";
    private string highPath = "Audio/Voices/Voces High/";
    private string lowPath = "Audio/Voices/Voces Low/";

    void Awake()
    {
        // A second AudioLoader, for example one in a newly loaded scene, removes its own
        // GameObject and leaves the existing instance in place.
        if (instance != null && !instance.Equals(this))
        {
            gameObject.SetActive(false);
            DestroyImmediate(gameObject);
        }
        else
        {
            instance = this;
            // DontDestroyOnLoad only works on root objects, so an instance nested under a parent
            // stays tied to its scene.
            if (transform.root.Equals(transform))
            {
                DontDestroyOnLoad(gameObject);
            }
        }

        // Entries sharing an animName collect in one list, e.g. a male and a female entry with
        // animName "study_in" give one key holding two items.
        foreach (AudioParsed p in AudiosParsed)
        {
            if (!DictionaryAudios.ContainsKey(p.animName))
            {
                DictionaryAudios.Add(p.animName, new List<AudioParsed>());
            }

            DictionaryAudios[p.animName].Add(p);
        }
    }

    void AddNew()
    {
        // The new entry carries the AudioParsed defaults: male, main character, voice type 1 and
        // volume 1.
        AudiosParsed.Add(new AudioParsed());
    }

    void Remove(int index)
    {
        // RemoveAt throws ArgumentOutOfRangeException when index is negative or not below the list
        // count.
        AudiosParsed.RemoveAt(index);
    }

    /// <summary>
    /// isPassive is only ever set to true and never reset, so the caller must pass it in as false;
    /// the result is the stripped name, or null when no non-empty entry list exists for it.
    /// </summary>
    public string findByAnimationName(string animationName, ref bool isPassive)
    {
        // PASIVE / PASSIVE
        if (animationName.Contains("pasive") || animationName.Contains("passive") || animationName.Contains("Pasive") || animationName.Contains("Passive")) {
            isPassive = true;
        }

        // Replace removes every occurrence anywhere in the name, not only at the ends; e.g.
        // "anim_study_in_passive_fem" loses "anim_", then "_passive", then "_fem", leaving
        // "study_in".
        animationName = animationName.Replace("anim_", string.Empty);
        animationName = animationName.Replace("_active", string.Empty);
        animationName = animationName.Replace("_pasive", string.Empty);
        animationName = animationName.Replace("_passive", string.Empty);
        animationName = animationName.Replace("_Active", string.Empty);
        animationName = animationName.Replace("_Pasive", string.Empty);
        animationName = animationName.Replace("_Passive", string.Empty);
        animationName = animationName.Replace("_fem", string.Empty);
        animationName = animationName.Replace("_masc", string.Empty);

        // A key with an empty list counts as not found, so callers receive null rather than a name
        // with no clips.
        if (DictionaryAudios.ContainsKey(animationName) && DictionaryAudios[animationName].Count > 0)
            return animationName;
        else
            return null;
    }

    /// <summary>
    /// With the defaults (1, 1, 1) it looks for a male, main-character, normal-voice entry; any sex
    /// or mainChar value other than 1 counts as female or non-main. The first matching entry wins,
    /// and when nothing matches, null is returned and the ref outputs are left untouched.
    /// </summary>
    public AudioClip GiveMeVoiceClip(string nameClip, ref string fullname, ref float volume, ref bool loop, int currentSex=1, int currentVoice = 1, int mainChar = 1)
    {
        bool isMainChar = mainChar == 1;
        bool isMale = currentSex == 1;

        if (!DictionaryAudios.ContainsKey(nameClip)) return null;
        for (int i = 0; i < DictionaryAudios[nameClip].Count; i++)
        {
            if (DictionaryAudios[nameClip][i].isMale == isMale &&
                DictionaryAudios[nameClip][i].isMainCharacter == isMainChar &&
                DictionaryAudios[nameClip][i].voiceType == currentVoice)
            {
                string currentPath = normalPath;
                // Voice type 2 reads from the high folder, 3 from the low folder, and any other
                // value from the normal folder.
                if (currentVoice == 2) { currentPath = highPath; }
                if (currentVoice == 3) { currentPath = lowPath; }

                // Resources.Load returns null when no asset exists at the path, and the "as" cast
                // gives null for a non-clip asset; the ref outputs below are set even then.
                var p = Resources.Load(
                    currentPath + DictionaryAudios[nameClip][i].fullName
                    ) as AudioClip;
                // The voice type is appended to the name, e.g. fullName "clipA" with voice 2 gives
                // "clipA_2", so one clip played in different voices yields different names.
                fullname = DictionaryAudios[nameClip][i].fullName+"_"+currentVoice;
                volume = DictionaryAudios[nameClip][i].volume;
                loop = DictionaryAudios[nameClip][i].loop;
                return p;
            }
        }

        return null;
    }
}

/// <summary>
/// One serialized voice entry: which file to load, which animation it belongs to, and the character
/// variant it fits.
/// </summary>
[System.Serializable]
public class AudioParsed
{
    /// <summary>
    /// Asset name inside the voice folder, given without extension as Resources.Load expects.
    /// </summary>
    public string fullName;
    public bool loop = false;
    public string nameParsed;
    public string animName;
    public bool isEditVisible = false;
    public bool isMale = true;
    public bool isMainCharacter = true;
    public int voiceType = 1;
    public float volume = 1f;
    public bool isVisible = true;
}
