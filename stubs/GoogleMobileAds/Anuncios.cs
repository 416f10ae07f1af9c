// Stand-in for the mobile ads plug-in (ad service, not rebuilt): loads succeed on the next frame
// unless a test's own call sets AdRequest.fallarCarga; showing prints what would be on screen.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public class AdSize
	{
		public static readonly AdSize SmartBanner = new AdSize();
	}

	public class AdRequest
	{
		public const string TestDeviceSimulator = "SIMULATOR";
		public static bool fallarCarga;
		public readonly List<string> dispositivos = new List<string>();

		public class Builder
		{
			readonly AdRequest pedido = new AdRequest();

			public Builder AddTestDevice(string id)
			{
				pedido.dispositivos.Add(id);
				return this;
			}

			public AdRequest Build()
			{
				return pedido;
			}
		}
	}

	public class AdFailedToLoadEventArgs : EventArgs
	{
		public string Message;
	}

	public class Anuncio
	{
		public event EventHandler<EventArgs> AdLoaded, AdOpened, AdClosing, AdClosed, AdLeftApplication;
		public event EventHandler<AdFailedToLoadEventArgs> AdFailedToLoad;
		protected bool cargado;

		/// <summary>
		/// The answer comes on the next frame, as the plug-in's does.
		/// </summary>
		public void LoadAd(AdRequest request)
		{
			bool falla = AdRequest.fallarCarga;
			Bucle.Luego(() =>
			{
				cargado = !falla;
				if (cargado)
				{
					AdLoaded?.Invoke(this, EventArgs.Empty);
				}
				else
				{
					AdFailedToLoad?.Invoke(this, new AdFailedToLoadEventArgs { Message = "sin conexion" });
				}
			});
		}

		protected void Mostrar()
		{
			AdOpened?.Invoke(this, EventArgs.Empty);
			AdClosing?.Invoke(this, EventArgs.Empty);
			AdClosed?.Invoke(this, EventArgs.Empty);
		}

		public void Destroy()
		{
			cargado = false;
		}
	}

	public class BannerView : Anuncio
	{
		public BannerView(string adUnitId, AdSize adSize, AdPosition position)
		{
		}

		public void Show()
		{
			Debug.Log("Anuncio: banner visible");
		}

		public void Hide()
		{
			Debug.Log("Anuncio: banner oculto");
		}
	}

	public class InterstitialAd : Anuncio
	{
		public InterstitialAd(string adUnitId)
		{
		}

		public bool IsLoaded()
		{
			return cargado;
		}

		public void Show()
		{
			if (cargado)
			{
				Debug.Log("Anuncio: intersticial");
				cargado = false;
				Mostrar();
			}
		}
	}
}
