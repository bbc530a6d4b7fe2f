using UnityEngine;

public class MisionInitier : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void Misions()
    {
        // Single mode unloads all open scenes; "levelMenu" must be in the build.
        UnityEngine.SceneManagement.SceneManager.LoadScene("levelMenu", UnityEngine.SceneManagement.LoadSceneMode.Single);
    }
}
