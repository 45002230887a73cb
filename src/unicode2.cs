using UnityEngine;

public class unicode2 : MonoBehaviour {

    // Use this for initialization
    void Start()
    {
        char char1 = ('A');
        char char3 = ('A');
        char char4 = ('\u00C1'); //LATIN CAPITAL LETTER A WITH ACUTE

        // Mixes ASCII, an accented Latin letter and a CJK character to check console output.
        print(char1 + " another  another " + char3 + " another " + char4 + "预");
    }

    // Update is called once per frame
    void Update()
    {

    }
}
