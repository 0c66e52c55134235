/*
 * Button handler that loads the habitacio_marc_house0 scene through Loader.
 */
using UnityEngine;

public class TestSelrelia : MonoBehaviour {

    public void ButtonReturnToRoom0()
    {
        Loader.LoadScene("habitacio_marc_house0");
    }
}
