/*
 * Shows exactly one of three backdrop objects, chosen on Awake. When
 * GameController.firstTimePlayed is set it uses Espacio; otherwise it picks at random between the
 * two types other than GameController.nivelAnterior and writes the pick back there.
 */
using UnityEngine;
using GooglePlayGames;
using System;
using System.Collections.Generic;
using System.Linq;

[ExecuteInEditMode]
public class Background : MonoBehaviour 
{
	public enum BackgroundTipo
	{
		Espacio,
		Playa,
		Desierto
	}

	private List<BackgroundTipo> niveles;
	public GameObject Espacio;
	public GameObject Playa;
	public GameObject Desierto;
	public BackgroundTipo tipo;

	private void SetAssets()
	{
		Espacio.SetActive(false);
		Playa.SetActive(false);
		Desierto.SetActive(false);

		switch(tipo)
		{
		case BackgroundTipo.Espacio:
			Espacio.SetActive(true);
			break;

		case BackgroundTipo.Playa:
			Playa.SetActive(true);

			break;

		case BackgroundTipo.Desierto:
			Desierto.SetActive(true);

			break;

		}
	}

	private void Awake()
	{
		if(GameController.Instance.firstTimePlayed)
		{
			tipo = BackgroundTipo.Espacio;
		}
		else
		{
			niveles = new List<BackgroundTipo>();
			niveles.Add(BackgroundTipo.Espacio);
			niveles.Add(BackgroundTipo.Playa);
			niveles.Add(BackgroundTipo.Desierto);


			// The list is filled in enum order, so the stored enum value is also its index:
			// nivelAnterior 1 removes Playa, leaving Espacio and Desierto.
			niveles.RemoveAt(GameController.Instance.nivelAnterior);

			int random = UnityEngine.Random.Range(0, niveles.Count);
			tipo = niveles[random];

			GameController.Instance.nivelAnterior = (int)tipo;
		}
		SetAssets();
	}
}
