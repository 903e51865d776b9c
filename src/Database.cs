/*
 * Stores per-scene progress and settings in a local iBoxDB store under the persistent data path,
 * with one DbPhase row per scene keyed by PhaseName. The first Database to wake becomes the static
 * instance and opens the store; later copies destroy themselves. Start seeds seven rows on an
 * empty table and resets per-run values. Each getter reads one field of a row, each setter reads,
 * changes and writes the row back, and an empty name falls back to phase_name.
 */
using UnityEngine;
using iBoxDB.LocalServer;

public class Database : MonoBehaviour
{
    class DbPhase
    {
        public string PhaseName;
        public bool FirstIn;
        public int MaxScore;
        public bool PhaseComplete;
        public float SoundTrackEnable;
        public float SoundEffectEnable;
        public int SpecialBarValue;
    }

    /// <summary>
    /// Only the first instance sets this, and callers reach the store through it.
    /// </summary>
    public static Database instance;

    public string phase_name;
    public bool clear_db = false;    

    private DB server;
    private DB.AutoBox auto;

    void Awake()
    {
        if (instance == null)
        {
            instance = this;

            DB.Root(Application.persistentDataPath);
            server = new DB();
            // The table layout is configured before Open is called.
            server.GetConfig().EnsureTable<DbPhase>("Table", "PhaseName");
            auto = server.Open();
        }
        else
        {
            Destroy(gameObject);
        }
    }

    void Start() {
        // An empty table means a first run: the deletes find nothing, and the seven default rows
        // are written.
        if (auto.SelectCount("from Table") == 0) {
            DbDeleteAll();
            DbCreateAll ();
        } else {
            if (clear_db) {
                DbDeleteAll();
                DbCreateAll ();
            }
            
            // Entering the map scene marks the map and all five phases as first visits again; the
            // menu row is left alone.
            if (phase_name == "map") {
                DbUpdate_FirstInAll();
            }
            // The current scene's special bar starts at zero on each load.
            DbUpdate_SpecialBarValue(0);
        }        
    }

    void OnDestroy() 
    {
        // Only the instance that opened the store has a server to dispose.
        if (server != null) server.Dispose();
    }

    void OnApplicationQuit() 
    {
        // The next launch treats the menu as a first visit.
        DbUpdate_FirstIn(true, "menu");
    }

    

    public void DbCreateAll()
    {
        // Every row starts as a first visit with score 0, not complete, soundtrack 0.5, effects
        // 0.8 and an empty special bar.
        DbCreatePhase("menu", true, 0, false, 0.5f, 0.8f, 0);
        DbCreatePhase("map", true, 0, false, 0.5f, 0.8f, 0);
        DbCreatePhase("phase1", true, 0, false, 0.5f, 0.8f, 0);
        DbCreatePhase("phase2", true, 0, false, 0.5f, 0.8f, 0);
        DbCreatePhase("phase3", true, 0, false, 0.5f, 0.8f, 0);
        DbCreatePhase("phase4", true, 0, false, 0.5f, 0.8f, 0);
        DbCreatePhase("phase5", true, 0, false, 0.5f, 0.8f, 0);
    }

    public void DbDeleteAll()
    {
        DbDeletePhase("menu");
        DbDeletePhase("map");
        DbDeletePhase("phase1");
        DbDeletePhase("phase2");
        DbDeletePhase("phase3");
        DbDeletePhase("phase4");
        DbDeletePhase("phase5");
    }

    public void DbCreatePhase(string name, bool first_in, int max_score, bool phase_complete, float sound_track_enable, float sound_effect_enable, int special_bar_value)
    {
        auto.Insert("Table", new DbPhase() { 
            PhaseName = name, 
            FirstIn = first_in, 
            MaxScore = max_score, 
            PhaseComplete = phase_complete, 
            SoundTrackEnable = sound_track_enable, 
            SoundEffectEnable = sound_effect_enable, 
            SpecialBarValue = special_bar_value
        });
    }

    public void DbDeletePhase(string name)
    {
        auto.Delete("Table",  name);
    }

    public void DbUpdate_FirstInAll()
    {
        DbUpdate_FirstIn(true, "map");
        DbUpdate_FirstIn(true, "phase1");
        DbUpdate_FirstIn(true, "phase2");
        DbUpdate_FirstIn(true, "phase3");
        DbUpdate_FirstIn(true, "phase4");
        DbUpdate_FirstIn(true, "phase5");
    }

    public bool DbGet_FirstIn(string name="")
    {
        // Example: DbGet_FirstIn() with phase_name "phase2" reads the phase2 row. The row must
        // exist for the field access to succeed.
        name = name != string.Empty ? name : phase_name;
        var dbItem = auto.SelectKey<DbPhase>("Table", name);
        // The string comparison yields the same value as the stored bool.
        return dbItem.FirstIn.ToString() == "True" ? true : false;
    }

    public void DbUpdate_FirstIn(bool first_in, string name="")
    {
        name = name != string.Empty ? name : phase_name;
        var dbItem = auto.SelectKey<DbPhase>("Table", name);
        dbItem.FirstIn = first_in;
        // Update writes the whole row back, keyed by its PhaseName.
        auto.Update("Table", dbItem);
    }

    public int DbGet_Maxscore(string name="")
    {
        name = name != string.Empty ? name : phase_name;
        var dbItem = auto.SelectKey<DbPhase>("Table", name);
        return dbItem.MaxScore;
    }

    public void DbUpdate_Maxscore(int max_score, string name="")
    {
        name = name != string.Empty ? name : phase_name;
        var dbItem = auto.SelectKey<DbPhase>("Table", name);
        dbItem.MaxScore = max_score;
        auto.Update("Table", dbItem);
    }

    public bool DbGet_PhaseComplete(string name="")
    {
        name = name != string.Empty ? name : phase_name;
        var dbItem = auto.SelectKey<DbPhase>("Table", name);
        return dbItem.PhaseComplete.ToString() == "True" ? true : false;
    }

    public void DbUpdate_PhaseComplete(bool phase_complete, string name="")
    {
        name = name != string.Empty ? name : phase_name;
        var dbItem = auto.SelectKey<DbPhase>("Table", name);
        dbItem.PhaseComplete = phase_complete;
        auto.Update("Table", dbItem);
    }

    /// <summary>
    /// The name defaults to "map", so volume settings live on the map row unless a name is passed;
    /// an empty string selects the current scene.
    /// </summary>
    public float DbGet_SoundTrackEnable(string name="map")
    {
        name = name != string.Empty ? name : phase_name;
        var dbItem = auto.SelectKey<DbPhase>("Table", name);
        return dbItem.SoundTrackEnable;
    }

    public void DbUpdate_SoundTrackEnable(float value, string name="map")
    {
        name = name != string.Empty ? name : phase_name;
        var dbItem = auto.SelectKey<DbPhase>("Table", name);
        dbItem.SoundTrackEnable = value;
        auto.Update("Table", dbItem);
    }

    public float DbGet_SoundEffectEnable(string name="map")
    {
        name = name != string.Empty ? name : phase_name;
        var dbItem = auto.SelectKey<DbPhase>("Table", name);
        return dbItem.SoundEffectEnable;
    }

    public void DbUpdate_SoundEffectEnable(float value, string name="map")
    {
        name = name != string.Empty ? name : phase_name;
        var dbItem = auto.SelectKey<DbPhase>("Table", name);
        dbItem.SoundEffectEnable = value;
        auto.Update("Table", dbItem);
    }

    public int DbGet_SpecialBarValue(string name="")
    {
        name = name != string.Empty ? name : phase_name;
        var dbItem = auto.SelectKey<DbPhase>("Table", name);
        return dbItem.SpecialBarValue;
    }

    public void DbUpdate_SpecialBarValue(int value, string name="")
    {
        name = name != string.Empty ? name : phase_name;
        var dbItem = auto.SelectKey<DbPhase>("Table", name);
        dbItem.SpecialBarValue = value;
        auto.Update("Table", dbItem);
    }
}
