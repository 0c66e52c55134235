using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using DAOData;
using Mono.Data.Sqlite;
using UnityEngine;

public class SqliteDatabase : MonoBehaviour
{
    public delegate void DBInitializer_Callback();
    /// <summary>
    /// Compared with Db_version of the first savegame row; any difference, higher or lower,
    /// triggers the updater scripts.
    /// </summary>
    public const int DBVersion = 335;
    public const string DBResourceName = "youtubers";
    public const string DBDefaultName = "youtubers";
    public const string DBDefaultExtension = ".yls";
    /// <summary>
    /// Set true only after an updater transaction commits and cleared by closeConnection; it is not
    /// set when the versions already match.
    /// </summary>
    public static bool initialized = false;
    private static bool _isInDBUpdaterTransaction = false;
    public static SqliteDatabase instance;
    
    static bool bd_inizialized = false;

    void Awake()
    {
        if (instance == null)
        {
            instance = this;
            // DontDestroyOnLoad applies only to root objects, so an instance nested under a parent
            // stays bound to its scene.
            if (transform.root.Equals(transform))
                DontDestroyOnLoad(gameObject);
        }
        else
            Destroy(gameObject);
    }

    public void StartDB(string db_path, DBInitializer_Callback _callback)
    {
        StartCoroutine(cStartDB(db_path, _callback));
    }

    /// <summary>
    /// Reinitializes only when the path changes; passing the current path just runs the callback.
    /// </summary>
    public IEnumerator cStartDB(string db_path, DBInitializer_Callback _callback)
    {
        if (DAO.SQL.DBPATH != db_path)
        {
            DAO.SQL.DBPATH = db_path;
            // Unity runs a yielded IEnumerator as a nested coroutine and waits for it to finish
            // before the callback fires.
            yield return initializeDB();
        }

        if(_callback != null)
            _callback();

        yield return null;
    }

    static IEnumerator initializeDB()
    {
        Debug.Log("--> InitializeDB");
        if (!_isInDBUpdaterTransaction)
        {
            yield return checkDBVersion();
            if (!bd_inizialized)
            {
                DAO.SQL.ExecuteNonQuery("PRAGMA synchronous=OFF;");
                DAO.SQL.ExecuteNonQuery("PRAGMA journal_mode=MEMORY;");
                DAO.SQL.ExecuteNonQuery("PRAGMA default_cache_size=10000;");
                DAO.SQL.ExecuteNonQuery("PRAGMA locking_mode=EXCLUSIVE;");
                bd_inizialized = true;
            }
        }
        yield return null;

        Debug.Log("--> InitializeDB 2");
    }

    public static IEnumerator checkDBVersion()
    {
        Debug.Log("--> checkVersion init");
        if (DAO.SQL.DBPATH == string.Empty)
        {
            yield return null;
        }
        if (!File.Exists(DAO.SQL.DBPATH))
        {
            // If the template asset is absent, the coroutine ends here without opening the
            // database or checking its version.
            TextAsset ass = (TextAsset)Resources.Load(DBResourceName);
            if (ass == null)
                yield break;

            File.WriteAllBytes(DAO.SQL.DBPATH, ass.bytes);
        }

        // Close any existing connections
        closeConnection();

        // Open DB and check version
        DAO.Savegames saves = new DAO.Savegames();
        saves.GetAll();
        // A file with no savegame rows reads as version 0, so it is always upgraded.
        int old_vers = 0;
        if (saves.Count > 0)
        {
            old_vers = (int)saves[0].Db_version;
        }

        //if the database version is different, then upgrade the database
        if (old_vers != DBVersion)
        {
            Debug.Log("upgrading = "+DAOData.Universal.GetConnectionString());
            SqliteConnection connection= DAO.SingletonConnection.getConnection(DAOData.Universal.GetConnectionString());
            using(SqliteTransaction tr = connection.BeginTransaction())
            {
                _isInDBUpdaterTransaction = true;

                // STRUCTURE
                TextAsset assStructure = (TextAsset)Resources.Load(DBResourceName + "_db_structure_updater");
                if (assStructure != null)
                {
                    // Each non-empty line is treated as one statement; splitting on '\n' leaves
                    // any '\r' at the end of a line.
                    string[] lines = assStructure.text.Split(('\n'));

                    for (int i = 0; i < lines.Length; i++)
                    {
                        if (lines[i]!= "")
                        {                            
                            // A failing statement is logged and skipped, so one bad line does not
                            // abort the rest of the script or the transaction.
                            try
                            {
                                DAO.SQL.ExecuteNonQuery(lines[i]);
                                Debug.Log("success----------->"+lines[i]);
                            }
                            catch (Exception exc)
                            {
                                string msg = exc.Message;
                                Debug.Log("failed----------->"+lines[i]);
                            }
                            
                            // Yields one frame per statement so long scripts do not freeze the
                            // game.
                            yield return null;
                        }
                    }   
                }

                // CONTENT
                TextAsset assContent = (TextAsset)Resources.Load(DBResourceName + "_content_updater");
                if (assContent != null)
                {
                    string[] lines = assContent.text.Split(('\n'));

                    for (int i = 0; i < lines.Length; i++)
                    {
                        if (lines[i] != "")
                        {
                            try
                            {
                                DAO.SQL.ExecuteNonQuery(lines[i]);
                            }
                            catch (Exception exc)
                            {
                                Debug.Log("failed----------->" + lines[i]);
                                Debug.Log(exc.Message);
                            }

                            yield return null;
                        }
                    }   
                }
                
                // Commits only after both scripts have run, so the structure and content changes
                // land together.
                tr.Commit();
                _isInDBUpdaterTransaction = false;
                initialized = true;
                              
                // A new row is written only for the temporary database; an empty save file gets no
                // version row. For example, a fresh youtubers.tmp gets one row with version 335.
                if (saves.Count == 0)
                {
                    if (DAO.SQL.DBPATH.EndsWith(".tmp"))
                    {
                        DAO.Savegame save = new DAO.Savegame();
                        save.Db_version = DBVersion;
                        save.Save();
                    }
                }
                else if (saves.Count > 0)
                {
                    // Rows are reloaded after the commit so the scripts' changes are read back
                    // before the version is stamped.
                    saves = new DAO.Savegames();
                    saves.GetAll();
                    saves[0].Db_version = DBVersion;
                    saves[0].Save();
                }
            }
                
            yield return null;
        }
        Debug.Log("--> checkVersion ended");
    }

    public static string getValidFilename(string name)
    {
        // Strips both invalid filename and invalid path characters; on Windows, "My:Save?" becomes
        // "MySave".
        string invalid = new string(System.IO.Path.GetInvalidFileNameChars()) + new string(System.IO.Path.GetInvalidPathChars());

        foreach (char c in invalid)
        {
            name = name.Replace(c.ToString(), "");
        }

        return name;
    }
    
    public static string getPersistentDataPath()
    {
        // Uses the user's ApplicationData folder rather than Application.persistentDataPath, with
        // the company and product names sanitized.
        string path = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "/" + getValidFilename(Application.companyName) + "/" + getValidFilename(Application.productName);
        if (!Directory.Exists(path))
        {
            Directory.CreateDirectory(path);
        }

        return path;
    }


    public static string getSavegamesPath()
    {
        string path = getPersistentDataPath() + "/Saves";
        if (!Directory.Exists(path))
        {
            Directory.CreateDirectory(path);
        }

        return path;
    }

    public static string getModsPath()
    {
        string path = getPersistentDataPath() + "/Mods";
        if (!Directory.Exists(path))
        {
            Directory.CreateDirectory(path);
            // The locales subfolder is created only when the Mods folder itself is new.
            Directory.CreateDirectory(path + "/locales");
        }

        return path;
    }

    public static string getSaveGamePath(string filename)
    {
        // For example, "slot1" maps to .../Saves/slot1.yls.
        return getSavegamesPath() + "/" + getValidFilename(filename) + DBDefaultExtension;
    }

    public static string getTempDBPath()
    {
        // The temporary database lives under persistentDataPath, unlike saves; its .tmp suffix is
        // what checkDBVersion tests.
        return Application.persistentDataPath + "/youtubers.tmp";
    }

    public static List<string> getSavegamesList()
    {
        string path = getSavegamesPath();
        List<string> savesGameList = new List<string>();
        if (Directory.Exists(path))
        {
            DirectoryInfo di = new DirectoryInfo(path);
            List<FileInfo> files = new List<FileInfo>(di.GetFiles());
            files.Sort(delegate (FileInfo x, FileInfo y)
            {
                // The negated comparison sorts files newest first by last write time.
                return -x.LastWriteTime.CompareTo(y.LastWriteTime);
            });

            foreach (FileInfo f in files)
            {
                if (f.Name.EndsWith(DBDefaultExtension))
                    savesGameList.Add(f.Name.Replace(DBDefaultExtension, ""));
            }

        }
        return savesGameList;
    }


    void OnApplicationQuit()
    {
        closeConnection();
    }

    /// <summary>
    /// Closes and nulls the shared connection and clears both flags only when an open connection is
    /// found.
    /// </summary>
    public static void closeConnection()
    {
        if (string.IsNullOrEmpty(DAO.SQL.DBPATH))
            return;

        SqliteConnection conn = DAO.SingletonConnection.getConnection(DAOData.Universal.GetConnectionString());
        if (conn != null && conn.State == System.Data.ConnectionState.Open)
        {
            Debug.Log("Close connection " + DAO.SQL.DBPATH);
            conn.Close();
            DAO.SingletonConnection.connection = null;

            bd_inizialized = false;
            initialized = false;
        }
    }
}
