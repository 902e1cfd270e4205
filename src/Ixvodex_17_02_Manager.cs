/*
 * A plain MonoBehaviour whose Start and Update bodies are empty.
 */
using UnityEngine;

public class	Ixvodex_17_02_Manager : MonoBehaviour
{
	private void	Start()
	{
	}

	private void	Update()
	{
	}
}
