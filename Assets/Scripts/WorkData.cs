/*
 * Holds a fixed catalogue of fifteen jobs and picks up to three of them for each in-game day. A
 * job is eligible when its scenary value is at most the current house index, so house 0 unlocks
 * only the first five. GetDailyJobs shuffles the eligible jobs and takes three consecutive
 * entries, starting at the day-of-week offset and wrapping around the list. When there are at
 * least three eligible jobs, the result is cached for that day.
 */
using System;
using System.Linq;

public class WorkData
{
    public const int MaxJobsPerDay = 3;

    public Work[] jobs;

    private int last_work_shuffle = -1;
    private Work[] lastWorkList;

    public WorkData()
    {
        jobs = new Work[15];

        // The arguments are the literal key, money award, energy change (negative here), time,
        // minimum house (scenary) and texture name; the trailing comments repeat the scenary tier.
        jobs[0] = new Work("work_title_1", 10, -100, 2, 0, "1"); // 0
        jobs[1] = new Work("work_title_2", 10, -100, 2, 0, "2"); // 0
        jobs[2] = new Work("work_title_3", 20, -200, 4, 0, "3"); // 0
        jobs[3] = new Work("work_title_4", 20, -200, 4, 0, "4"); // 0
        jobs[4] = new Work("work_title_5", 30, -400, 6, 0, "5"); // 0

        jobs[5] = new Work("work_title_6", 40, -500, 8, 1, "6"); // 1
        jobs[6] = new Work("work_title_7", 40, -500, 8, 1, "7"); // 1
        jobs[7] = new Work("work_title_9", 50, -600, 10, 1, "8"); // 1
        jobs[8] = new Work("work_title_10", 60, -700, 12, 1, "9"); // 1


        jobs[9] = new Work("work_title_11", 80, -600, 8, 2, "10"); // 2
        jobs[10] = new Work("work_title_12", 100, -700, 10, 2, "11"); // 2
        jobs[11] = new Work("work_title_13", 120, -700, 10, 3, "12"); // 3
        jobs[12] = new Work("work_title_14", 160, -800, 12, 3, "13"); // 3
        jobs[13] = new Work("work_title_15", 200, -900, 10, 4, "14"); // 4
        jobs[14] = new Work("work_title_16", 400, -800, 8, 5, "15"); // 5
        
    }

    public Work[] GetDailyJobs()
    {
        int current_day = (int) Game.instance.GetEngine().current_day;

        // The job list is rebuilt when the integer day changes or when nothing is cached yet.
        if (last_work_shuffle != current_day || lastWorkList == null)
        {
            var tempList = new System.Collections.Generic.List<Work>();

            foreach (Work job in jobs)
            {
                if (job.scenary <= Game.instance.GetEngine().current_house)
                {
                    tempList.Add(job);
                }
            }
         
            tempList.Shuffle();

            // With fewer than three eligible jobs, the whole shuffled list is returned and nothing
            // is cached.
            if (tempList.Count < MaxJobsPerDay)
                return tempList.ToArray();

            var result = new Work[MaxJobsPerDay];

            // As an example, day 12 gives an offset of 12 % 7 = 5; with 5 eligible jobs the picks
            // are indices 0, 1 and 2 of the freshly shuffled list.
            var currentWeek = (int)Game.instance.GetEngine().current_day % 7; // usamos como semilla el día actual en cada semana, los 7 elementos posibles de la lista
            for (int i = 0; i < MaxJobsPerDay; i++)
            {
                var jobIndex = (currentWeek + i) % tempList.Count;
                result[i] = tempList[jobIndex];
            }
           
            
            last_work_shuffle = current_day;
            lastWorkList = result;

            return result;

        }

        // Later calls on the same day return the same cached array.
        return lastWorkList;
    }

    /// <summary>
    /// A plain data holder for one job, where scenary is the lowest house index at which the job
    /// becomes eligible.
    /// </summary>
    public class Work
    {
        public float awardMoney, awardEnergy, time;
        public string literal;
        public int scenary;
        public string texture;

        public Work(string _literal, float _awardMoney, float _awardEnergy, float _time, int _scenary, string _texture)
        {
            literal = _literal;
            awardMoney = _awardMoney;
            awardEnergy = _awardEnergy;
            time = _time;
            scenary = _scenary;
            texture = _texture;
        }
    }
}
