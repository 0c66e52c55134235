/*
 * Models a value in the range 0 to 100 that climbs linearly at growing_ramp until
 * jumping_shark_time, then falls at decrease_ramp. Update advances it by a time step and gotoDay
 * jumps to an absolute time, and both clamp the result. getRandomShark hands out copies of the
 * preset curves. ToString and Parse store all six fields as space-separated text.
 */
using UnityEngine;

[System.Serializable]
public class JumpingSharkGrafData
{
    public float starting_value;
    public float growing_ramp;
    public float decrease_ramp;
    public float jumping_shark_time;

	public float current_value;
	/// <summary>
	/// Being private, this is left out by Unity's serializer despite the class attribute. It
	/// survives only through ToString and Parse.
	/// </summary>
	float lifetime = 0f;

    public JumpingSharkGrafData()
    {

    }

    public JumpingSharkGrafData(float sval, float grow, float decr, float shark) {
		starting_value =	 sval; 
		growing_ramp =	 grow;
		decrease_ramp =	 decr; 
		jumping_shark_time = shark; 
		lifetime = 0f; 
		current_value = starting_value; 
	}

	/// <summary>
	/// The fields are, in order: starting value, growing ramp, decrease ramp and shark time.
	/// </summary>
	public static JumpingSharkGrafData [] PredefinedCurves = new JumpingSharkGrafData[]{
			new JumpingSharkGrafData(100f,	0f,		40f,	4f),
			new JumpingSharkGrafData(5f,	10f,	4f,		30f),
			new JumpingSharkGrafData(25f,	5f,		3f,		15f),
			new JumpingSharkGrafData(45f,	6f,		3f,		10f),
			new JumpingSharkGrafData(65f,	7f,		2.5f,	20f),
			new JumpingSharkGrafData(90f,	8f,		4f,		10f),
			new JumpingSharkGrafData(90f,	9f,		2f,		30f)
	};

	public float Update(float delta_time)
	{
		lifetime += delta_time;

		// This tests the time after adding delta, so a step that crosses the shark time still
		// grows for the whole step.
		if (lifetime <= jumping_shark_time) {
						current_value += growing_ramp * delta_time;
				} else {
						current_value -= decrease_ramp * delta_time;
				}

		// Clamping every step means growth stops at 100. With the preset 5, 10, 4, 30, the value
		// hits 100 at about 9.5 and falls from there after 30.
		current_value = Mathf.Clamp (current_value, 0f, 100f);

		return current_value;
	}


	public float gotoDay(float day)
	{
		lifetime = day;
		if (lifetime <= jumping_shark_time) {
			current_value = starting_value + growing_ramp * lifetime;
		} else {
			// gotoDay computes the same line in closed form and clamps like Update; with 25, 5, 3, 15
			// at day 20 it gives 25+75-15 = 85.
			current_value = Mathf.Clamp (starting_value + growing_ramp * jumping_shark_time, 0f, 100f) - decrease_ramp * (lifetime - jumping_shark_time);
		}

		current_value = Mathf.Clamp (current_value, 0f, 100f);
		return current_value;
	}

	public JumpingSharkGrafData clone()
	{
		return new JumpingSharkGrafData (starting_value, growing_ramp, decrease_ramp, jumping_shark_time);
	}


	public static JumpingSharkGrafData getRandomShark()
	{
		System.Random val = new System.Random();
		// Returns a copy, so Update on the result never changes the shared presets.
		return PredefinedCurves[val.Next(PredefinedCurves.Length)].clone();
	}
	//=============SERIALIZATION and DESERIALIZATION

	public override string ToString(){
		// Parse reads these six fields back by position.
		return starting_value +" "+growing_ramp+" "+decrease_ramp+" "+jumping_shark_time+" "+current_value+" "+lifetime;
	}
	public static JumpingSharkGrafData Parse(string data){
		// Fewer than six fields throws an index error, and non-numeric text throws from
		// Single.Parse.
		string[] s_vals = data.Split(" ".ToCharArray());
		return new JumpingSharkGrafData () {
			starting_value = System.Single.Parse (s_vals [0]),
			growing_ramp = System.Single.Parse (s_vals [1]),
			decrease_ramp = System.Single.Parse (s_vals [2]),
			jumping_shark_time = System.Single.Parse (s_vals [3]),
			current_value = System.Single.Parse (s_vals [4]),
			lifetime = System.Single.Parse (s_vals [5])
		};
	}

}
