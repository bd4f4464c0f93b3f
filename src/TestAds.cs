/*
 * Test screen that covers itself with loadingPanel while waiting for two loads: GBNHZinit ad data
 * and a LANRIDORCloud book. Each callback appends a status line to charText. The ad callback hides
 * the panel by itself, while the cloud callback hides it only once the ad flag is set.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class TestAds : MonoBehaviour
{
    [SerializeField]
    private GameObject loadingPanel;

    [SerializeField]
    private Text charText;

    [SerializeField]
    private string bookId;

    private bool adsLoaded;
    private bool balanceLoaded;

    /// <summary>
    /// Start runs after OnEnable, so this assignment replaces any text appended before it.
    /// </summary>
    void Start()
    {
        charText.text = "Загрузка данных..\n";
    }

    void OnEnable()
    {
        // The panel is shown while waiting. OnDisable removes the listeners added here.
        loadingPanel.SetActive(true);
        GBNHZinit.AddOnLoadListener(OnAdsLoad);
        LANRIDORCloud.AddOnLoadListener(OnLoad);
    }

    void OnDisable()
    {
        GBNHZinit.RemoveOnLoadListener(OnAdsLoad);
        LANRIDORCloud.RemoveOnLoadListener(OnLoad);
    }

    void OnAdsLoad(bool ok)
    {
        charText.text += ok ? "Загружены данные по Crosspromo и Youtube\n" : "Не загружены данные по Crosspromo и Youtube\n";
        adsLoaded = true;
        loadingPanel.SetActive(false);
    }

    void OnLoad(string id, bool succsess)
    {
        // Callbacks for other books are ignored; for this one the "characters" sheet is read
        // whether or not the cloud was reachable, and the message says whether data came from the
        // cloud or the file.
        if(id == bookId)
        {
            CharInfo[] charList = LANRIDORCloud.ReadSheet<CharInfo>(bookId, "characters");
            if (charList != null)
            {
                charText.text += succsess ? "Облако доступно\nЗагружены данные из <b>облака</b>\n" : "<color=red>Облако недоступно</color>\nЗагружены данные из <b>файла</b>\n";
                // Each row is printed as index - name (age), with health in red rich text.
                for (int i = 0; i < charList.Length; i++)
                    charText.text += i.ToString() + " - " + charList[i].name + " (" + charList[i].age + ")" + " <color=red>" + charList[i].health + "</color>" + "\n";
            }
            else
            {
                charText.text += succsess ? "Облако доступно\nДанных нет\n" : "<color=red>Облако недоступно</color>\nДанных в файле нет\n";
            }

            balanceLoaded = true;

            if (adsLoaded)
                loadingPanel.SetActive(false);
        }
    }

    public void Restart()
    {
        loadingPanel.SetActive(true);
        SceneManager.LoadScene(0);
    }

    public void Reward()
    {
        charText.text = "Reward\n";
    }

    [System.Serializable]
    public class CharInfo
    {
        public string name;
        public int age;
        public float health;
    }
}
