using UnityEngine;

public class GetBonePath : MonoBehaviour {
    public string BoneName = string.Empty;
    string part_BoneName = string.Empty;

    void Start() {
        

    }

    // Update is called once per frame
    void Update() {
        // Logs only when BoneName changes, not every frame.
        if (BoneName != part_BoneName) {
            string t_str = HelperTool.FillSkeletonPart(BoneName);
            if (t_str != string.Empty) {
                Debuger.Log(t_str);
            }
            // Updated even when the lookup returns empty, so a failed name is not retried each
            // frame.
            part_BoneName = BoneName;
        }
    }
}
