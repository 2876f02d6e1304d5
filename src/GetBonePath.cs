/*
 * Logs the skeleton path that HelperTool.FillSkeletonPart returns for BoneName, each time BoneName
 * changes.
 */
using UnityEngine;

public class GetBonePath : MonoBehaviour {
    public string BoneName = string.Empty;
    string lastBoneName = string.Empty;

    void Start() {
        

    }

    // Update is called once per frame
    void Update() {
        // Comparing with the last value looks up each new name once, not every frame.
        if (BoneName != lastBoneName) {
            string bonePath = HelperTool.FillSkeletonPart(BoneName);
            if (bonePath != string.Empty) {
                Debuger.Log(bonePath);
            }
            lastBoneName = BoneName;
        }
    }
}
