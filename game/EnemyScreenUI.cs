/*
 * Creates a health panel on the canvas tagged canvaaa for this object. Each frame it fills the
 * panel's slider from powerScript's health ratio, places the panel above the object in screen
 * space and stores the negative camera distance in its DepthUIScript. The panel is shown only
 * while the object's renderer is visible.
 */
using UnityEngine;
using UnityEngine.UI;

public class EnemyScreenUI : MonoBehaviour {

    powerScript enemyScript;
    public float healthPanelOffset = 0.35f;
    public Canvas canvas;
    public GameObject healthPrefab;
    public Camera tempCam;
    GameObject healthPanel;
    Renderer selfRenderer;
    public GameObject temp;
    Text enemyName;
    Slider healthSlider;
    DepthUIScript depthUIScript;

    void Start()
    {
        temp = GameObject.FindGameObjectWithTag("canvaaa");
        canvas = temp.GetComponent<Canvas>();
        selfRenderer = GetComponent<Renderer>();
        enemyScript = GetComponent<powerScript>();
        healthPanel = (GameObject)Instantiate(healthPrefab);
        // Passing false keeps the prefab's local layout instead of its world position.
        healthPanel.transform.SetParent(canvas.transform,false);
        depthUIScript = healthPanel.GetComponent<DepthUIScript>();
        enemyName = healthPanel.GetComponentInChildren<Text>();
        canvas.GetComponent<SSCanvasScrpt>().AddToCanvas(healthPanel);
        healthSlider = healthPanel.GetComponentInChildren<Slider>();
      
    }
  
  

    void Update()
    {
        // The float cast keeps a fractional ratio, so 50 over 100 gives 0.5.
        healthSlider.value = (float)enemyScript.health / enemyScript.healtMax;
        Vector3 newVec = new Vector3(transform.position.x, transform.position.y + healthPanelOffset, transform.position.z);
        Vector3 healthPanelPosition = Camera.main.WorldToScreenPoint(newVec);
        healthPanel.transform.position = healthPanelPosition;
        float dist = (newVec - Camera.main.transform.position).magnitude;
        // Negated so nearer panels get larger depth values.
        depthUIScript.depth = -dist;
        if (selfRenderer.isVisible)
        {
            healthPanel.SetActive(true);
        }
        else
        {
                healthPanel.SetActive(false);
        }
    }
}
