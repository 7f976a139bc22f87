using UnityEngine;
using UnityEngine.SceneManagement;


public class SceneChanger: MonoBehaviour 
{
  // Start is called before the first frame update
  void Start()
  {
    
  }

  // Update is called once per frame
  void Update()
  {
    if (Input.GetKeyDown(KeyCode.F)) {
      // Inside one frame the active scene name has not changed yet, so only one of these two
      // branches loads a scene.
      if (SceneManager.GetActiveScene().name == "Market") {
        SceneManager.LoadScene("Fight");
      }
      if (SceneManager.GetActiveScene().name == "Fight") {
        SceneManager.LoadScene("Market");
      }
    }

  }
}
