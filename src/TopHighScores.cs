using UnityEngine;
using SerializableGenerics;

/// <summary>
/// Plain record of one high-score row; every field is an auto-property, so a serializer can read
/// and write it through its public getters and setters.
/// </summary>
public class Scores
{
	public Scores(){
		
	}

	//Unique Id of the score in the table
	public int id {
		get; set;
	}

	//Name Bank -> Level (ex: Bank1-1, Bank1-2, Bank1-3,...)
	public string name {
		get; set;
	}

	//Score for the Bank-Level
	public float score {
		get; set;
	}

	//Level
	public int level {
		get; set;
	}

	//Rank 
	public int rank {
		get; set;
	}

	//Drawn lines
	public int drawn_lines {
		get; set;
	}

	//Time of completion
	public float time_completion {
		get; set;
	}

	//Record date
	public string record_date {
		get; set;
	}
}

/// <summary>
/// Adds no members of its own and exists only as a distinct type over the same fields.
/// </summary>
public class TopHighScores : Scores
{
	public TopHighScores(){

	}
}
