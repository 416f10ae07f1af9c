using UnityEngine;

/// <summary>
/// The two scenes, built in code as the scene files would hold them: objects, components, tags,
/// layers, colliders and inspector values.
/// </summary>
public static class Escenas
{
	const int CapaBotones = 5;

	public static void Registrar()
	{
		Bucle.RegistrarEscena("Logo", Logo);
		Bucle.RegistrarEscena("Nivel", Nivel);
	}

	static GameObject O(string nombre, GameObject padre = null, float x = 0, float y = 0, float escala = 1)
	{
		GameObject g = new GameObject(nombre);
		if (padre != null)
		{
			g.transform.parent = padre.transform;
		}
		g.transform.localPosition = new Vector3(x, y, 0);
		g.transform.localScale = new Vector3(escala, escala, escala);
		return g;
	}

	static BoxCollider2D Caja(GameObject g, float ancho, float alto, float y = 0)
	{
		BoxCollider2D c = g.AddComponent<BoxCollider2D>();
		c.size = new Vector2(ancho, alto);
		c.offset = new Vector2(0, y);
		return c;
	}

	/// <summary>
	/// A button on the buttons' layer; a script with a public spriteRenderer field is pointed at
	/// its SpriteRenderer.
	/// </summary>
	static T Boton<T>(string nombre, GameObject padre, float x, float y, float escala = 0.8f) where T : Boton, new()
	{
		GameObject g = O(nombre, padre, x, y, escala);
		g.layer = CapaBotones;
		SpriteRenderer sprite = g.AddComponent<SpriteRenderer>();
		Caja(g, 1, 1);
		T boton = g.AddComponent<T>();
		typeof(T).GetField("spriteRenderer")?.SetValue(boton, sprite);
		return boton;
	}

	/// <summary>
	/// A text object; a script with a text field is pointed at its TextMesh.
	/// </summary>
	static T Texto<T>(string nombre, GameObject padre, float y) where T : Component, new()
	{
		GameObject g = O(nombre, padre, 0, y);
		TextMesh texto = g.AddComponent<TextMesh>();
		g.AddComponent<MeshRenderer>();
		T componente = g.AddComponent<T>();
		typeof(T).GetField("text")?.SetValue(componente, texto);
		return componente;
	}

	static void Logo()
	{
		GameObject controlador = O("GameController");
		GameController gc = controlador.AddComponent<GameController>();
		gc.assets = new HAssetsManager();
		gc.ads = controlador.AddComponent<Ads>();
		gc.googleAnalytics = controlador.AddComponent<GoogleAnalyticsV3>();

		GameObject camara = O("Main Camera", controlador);
		camara.tag = "MainCamera";
		camara.transform.position = new Vector3(0, 0, -10);
		camara.AddComponent<Camera>();
		gc.hCamera = camara.AddComponent<HCamera>();
		gc.hCamera.duracionPulso = 0.3f;
		gc.hCamera.profundidadPulso = 0.08f;

		GameObject logo = O("Logo");
		logo.AddComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
		LogoScreen logoScreen = logo.AddComponent<LogoScreen>();
		logoScreen.duracion = 3;
		logoScreen.audioWelvarex = logo.AddComponent<AudioSource>();

		O("LoadingScreen").AddComponent<LoadingScreen>().texture = new Texture2D(1, 1);
	}

	static void Nivel()
	{
		HMotor motor = O("HMotor").AddComponent<HMotor>();

		GameObject gamePlayObjeto = O("GamePlay");
		GamePlay gamePlay = gamePlayObjeto.AddComponent<GamePlay>();
		gamePlay.controladorMusica = new ControladorMusica();
		gamePlay.controladorMusica.themePrincipal = O("ThemePrincipal", gamePlayObjeto).AddComponent<AudioSource>();
		gamePlay.controladorMusica.themePrincipal.volume = 0;
		gamePlay.controladorMusica.themeInversor = O("ThemeInversor", gamePlayObjeto).AddComponent<AudioSource>();
		gamePlay.controladorMusica.themeAcelerador = O("ThemeAcelerador", gamePlayObjeto).AddComponent<AudioSource>();
		gamePlay.controladorMusica.themeOpal = O("ThemeOpal", gamePlayObjeto).AddComponent<AudioSource>();

		O("Grid").AddComponent<Grid>().posiciones = new float[] { -2, -1, 0, 1, 2 };

		GameObject suelo = O("Suelo", null, 0, -4.5f);
		suelo.tag = "Suelo";
		Caja(suelo, 8, 0.4f);

		GameObject gemasObjeto = O("ControladorGemas");
		ControladorGemas gemas = gemasObjeto.AddComponent<ControladorGemas>();
		gemas.caerCada = 1.4f;
		gemas.numeroCada = 1;
		gemas.aceleracionInicial = 1.5f;
		gemas.offset = 1.2f;
		gemas.probabilidades = new int[] { 90, 10 };
		gemas.probabilidadesEspecial = new int[] { 40, 30, 30 };
		gemas.cooldownEspecial = 6;
		gemas.numeroCadaExtra = 1;
		gemas.aceleradorAceleracion = 6;
		gamePlay.controladorGemasObject = gemasObjeto;
		gamePlay.controladorGemas = gemas;

		HMassivePool pool = O("HMassivePool").AddComponent<HMassivePool>();
		pool.prefabs = new GameObject[] { Caida<Gema>("Gema"), Caida<Inversor>("Inversor"), Caida<Opal>("Opal"), Caida<Acelerador>("Acelerador") };
		pool.cantidades = new int[] { 15, 2, 2, 2 };

		Personaje(gamePlay);
		Titulo(GemaInicio());

		Menu menu = O("Menu").AddComponent<Menu>();
		menu.musica = menu.gameObject.AddComponent<AudioSource>();

		Boton<BotonInfo>("BotonInfo", null, 0, 0, 0.65f);

		Creditos(motor);
		Tutorial(motor);
		Pausa(motor);
		Final(motor);
		Salida(motor);

		GameObject fade = O("Fade");
		fade.AddComponent<SpriteRenderer>().color = Color.black;
		motor.fade = fade.AddComponent<SceneFadeInOut>();

		O("LoadingScreen").AddComponent<LoadingScreen>().texture = new Texture2D(1, 1);

		Fondo();
	}

	/// <summary>
	/// Falling object prefab: an inactive template that the pool copies.
	/// </summary>
	static GameObject Caida<T>(string nombre) where T : ObjetoCaer, new()
	{
		GameObject g = O(nombre);
		g.tag = nombre;
		g.AddComponent<SpriteRenderer>();
		g.AddComponent<Rigidbody2D>();
		Caja(g, 0.5f, 0.5f);
		T objeto = g.AddComponent<T>();
		objeto.velocidadInicial = -2;
		objeto.velocidadInicialAngular = 90;
		objeto.tiempoDesaparecer = 0.3f;
		GameObject sueloCollider = O("SueloCollider", g);
		Caja(sueloCollider, 0.3f, 0.1f, -0.25f);
		sueloCollider.AddComponent<SueloCollider>().objeto = objeto;
		if (objeto is Gema gema)
		{
			gema.framesAnimRomper = 0.05f;
			GameObject estela = O("Estela", g, 0, 0.4f);
			estela.AddComponent<SpriteRenderer>();
			estela.AddComponent<Estela>().gema = gema;
			GameObject particulas = O("Particulas", g, 0, 0.6f);
			particulas.AddComponent<SpriteRenderer>();
			particulas.AddComponent<Particulas>().animFrameDuration = 0.08f;
		}
		else if (objeto is Inversor inversor)
		{
			inversor.framesAnimNormal = 0.1f;
			inversor.framesAnimMorir = 0.06f;
		}
		else if (objeto is Opal opal)
		{
			opal.framesAnimationNormal = 0.08f;
			opal.framesAnimationRomper = 0.06f;
		}
		else if (objeto is Acelerador acelerador)
		{
			acelerador.framesAnimNormal = 0.1f;
			acelerador.framesAnimMorir = 0.06f;
		}
		g.SetActive(false);
		return g;
	}

	static void Personaje(GamePlay gamePlay)
	{
		GameObject cuerpo = O("Personaje", null, 0, -3.3f);
		cuerpo.AddComponent<SpriteRenderer>();
		Personaje p = cuerpo.AddComponent<Personaje>();
		p.rangoCambio = new Vector2(3, 6);
		p.tiempoMovimiento = 0.12f;
		p.desAceleracion = 25;
		p.frameAnimationComer = 0.04f;
		p.frameAnimationMuerte = 0.07f;
		p.frameAnimationNormal = 0.06f;
		p.frameAnimationNormalEnfermo = 0.08f;
		p.frameAnimationNormalAlegre = 0.05f;
		p.invertidoDuracion = 5;
		p.opalDuracion = 5;
		p.opalIntervalo = 0.12f;
		p.aceleradorDuracion = 5;
		p.cooldownComer = 0.1f;
		p.sonidoComer = cuerpo.AddComponent<AudioSource>();
		p.sonidoMorir = cuerpo.AddComponent<AudioSource>();
		p.sonidoPowerdown = cuerpo.AddComponent<AudioSource>();
		p.sonidoHablar = cuerpo.AddComponent<AudioSource>();
		gamePlay.personajeObject = cuerpo;
		gamePlay.personaje = p;

		GameObject boca = O("Boca", cuerpo);
		boca.tag = "Boca";
		boca.AddComponent<Rigidbody2D>();
		Caja(boca, 0.6f, 0.6f);
		p.boca = boca.AddComponent<Boca>();
		p.boca.cuerpo = cuerpo;

		GameObject petro = O("Petro", cuerpo);
		petro.AddComponent<SpriteRenderer>();
		p.petro = petro.AddComponent<Petro>();
		p.petro.tiempo = 0.5f;

		p.inversorEfecto = O("InversorEfecto", cuerpo);
		p.inversorEfectoScript = p.inversorEfecto.AddComponent<InversorEfecto>();
		p.inversorEfectoScript.tiempo = 0.6f;
		for (int i = 1; i <= 2; i++)
		{
			GameObject efecto = O("EfectoInversor" + i, p.inversorEfecto, i == 1 ? -0.3f : 0.3f, 0.2f * i);
			efecto.AddComponent<SpriteRenderer>();
			EfectoInversor e = efecto.AddComponent<EfectoInversor>();
			e.spriteUnoName = "Gameplay/Personaje/Inversor/efecto_" + i;
			e.des = 3 * i;
			e.estadoInicial = i - 1;
			e.desAlpha = 0.1f * i;
		}
		p.inversorEfecto.SetActive(false);
	}

	static GemaInicio GemaInicio()
	{
		GameObject g = O("GemaInicio", null, 0, 6);
		g.tag = "Gema";
		g.AddComponent<SpriteRenderer>();
		g.AddComponent<Rigidbody2D>();
		GemaInicio gema = g.AddComponent<GemaInicio>();
		gema.delay = 0.5f;
		gema.aceleracion = 3;
		gema.tiempoDesaparecer = 0.5f;
		gema.framesAnimRomper = 0.05f;
		GameObject collider = O("PersonajeCollider", g);
		Caja(collider, 0.5f, 0.5f);
		collider.AddComponent<PersonajeCollider>().objeto = gema;
		return gema;
	}

	static void Titulo(GemaInicio gema)
	{
		GameObject g = O("Titulo");
		g.AddComponent<SpriteRenderer>();
		Titulo titulo = g.AddComponent<Titulo>();
		titulo.gema = gema;
		titulo.googleAnalytics = GameController.Instance.googleAnalytics;
		titulo.sonido = g.AddComponent<AudioSource>();
	}

	static void Creditos(HMotor motor)
	{
		GameObject g = O("Creditos");
		motor.creditos = g.AddComponent<Creditos>();
		Texto<CreditosTitulo>("CreditosTitulo", g, 1);
		Texto<CreditosNombre>("CreditosNombre", g, 0.4f);
		Texto<CreditosTitutlo2>("CreditosTitutlo2", g, -0.4f);
		Texto<CreditosNombres2>("CreditosNombres2", g, -1);
		Texto<CreditosWelvarex>("CreditosWelvarex", g, -1.8f);
		g.SetActive(false);
	}

	/// <summary>
	/// Inactive until the title sends the first play here: backdrop and the two arrows.
	/// </summary>
	static void Tutorial(HMotor motor)
	{
		GameObject g = O("Tutorial");
		motor.tutorial = g.AddComponent<Tutorial>();
		GameObject fondo = O("FondoTutorial", g, 0, 0, 12);
		fondo.AddComponent<SpriteRenderer>().color = Color.black;
		fondo.AddComponent<FondoTutorial>();
		motor.tutorial.flechaTutoialUno = Boton<FlechaTutorial>("FlechaDerecha", g, 1.5f, 0, 1);
		motor.tutorial.flechaTutoialDos = Boton<FlechaTutorial>("FlechaIzquierda", g, -1.5f, 0, 1);
		motor.tutorial.flechaTutoialDos.transform.localScale = new Vector3(-1, 1, 1);
		g.SetActive(false);
	}

	static void Pausa(HMotor motor)
	{
		Pausa pausa = Boton<Pausa>("Pausa", null, 0, 0, 0.6f);
		GameObject panel = O("PanelPausa");
		Boton<Play>("Play", panel, 0, 0, 1.2f);
		Boton<Mute>("Mute", panel, -1.4f, 0);
		Boton<LeaderBoards>("LeaderBoards", panel, 1.4f, 0).estatico = true;
		panel.SetActive(false);
		motor.panelPausa = panel;

		GameObject marcador = O("Score", null, 0, 4);
		marcador.AddComponent<TextMesh>();
		marcador.AddComponent<MeshRenderer>();
		marcador.AddComponent<Score>();
		GamePlayUI ui = O("GamePlayUI").AddComponent<GamePlayUI>();
		ui.pausaSprite = pausa.GetComponent<SpriteRenderer>();
		ui.scoreText = marcador.GetComponent<TextMesh>();
	}

	/// <summary>
	/// End screen, shown by HMotor.End.
	/// </summary>
	static void Final(HMotor motor)
	{
		GameObject g = O("PantallaFinal", null, 0, 0.5f);
		EndScreen fin = g.AddComponent<EndScreen>();
		fin.musica = g.AddComponent<AudioSource>();
		FinalScore puntaje = Texto<FinalScore>("FinalScore", g, 1.5f);
		puntaje.tiempoTraspasoCalcular = 0.5f;
		puntaje.tiempoCalculo = 1.5f;
		puntaje.highScore = Texto<HighScore>("HighScore", g, 0.8f);
		Boton<Reload>("Reload", g, 0, -0.6f).googleAnalytics = GameController.Instance.googleAnalytics;
		Boton<LeaderBoards>("LeaderBoards", g, -1.4f, -0.6f);
		Boton<FacebookBoton>("FacebookBoton", g, -0.7f, -1.8f);
		Boton<TwitterBoton>("TwitterBoton", g, 0.7f, -1.8f);
		g.SetActive(false);
		motor.pantallaFinal = g;
	}

	/// <summary>
	/// Exit dialog, shown by Escape (the back key).
	/// </summary>
	static void Salida(HMotor motor)
	{
		GameObject g = O("MensajeSalida");
		Texto<TextoSalida>("TextoSalida", g, 0.5f);
		Boton<BotonOk>("BotonOk", g, -0.8f, -0.6f);
		Boton<BotonCancel>("BotonCancel", g, 0.8f, -0.6f);
		g.SetActive(false);
		motor.mensajeExit = g;
	}

	/// <summary>
	/// The three backgrounds: space; the beach with clouds and waves; the desert with lightning.
	/// </summary>
	static void Fondo()
	{
		GameObject g = O("Background");
		Background fondo = g.AddComponent<Background>();
		fondo.Espacio = O("Espacio", g);
		fondo.Espacio.AddComponent<SpriteRenderer>();

		fondo.Playa = O("Playa", g);
		fondo.Playa.AddComponent<SpriteRenderer>();
		ControladorNubes nubes = O("Nubes", fondo.Playa).AddComponent<ControladorNubes>();
		nubes.nube1 = O("Nube1", nubes.gameObject, 0, 3.5f);
		nubes.nube2 = O("Nube2", nubes.gameObject, 0, 3);
		nubes.nubeLejos1 = O("NubeLejos1", nubes.gameObject, -2, 2.5f);
		nubes.nubeLejos2 = O("NubeLejos2", nubes.gameObject, 3, 2.2f);
		nubes.nubeMuyLejos1 = O("NubeMuyLejos1", nubes.gameObject, -1, 1.8f);
		nubes.nubeMuyLejos2 = O("NubeMuyLejos2", nubes.gameObject, 2.5f, 1.6f);
		nubes.velocidadCerca = -0.6f;
		nubes.velocidadLejos = -0.35f;
		nubes.velocidadMasLejos = -0.2f;
		for (int i = 1; i <= 2; i++)
		{
			Ola ola = O("Ola" + i, fondo.Playa, 0, -4 + 0.3f * i).AddComponent<Ola>();
			ola.radioMovimiento = new Vector2(0.2f, 0.08f);
			ola.factorMovimiento = new Vector2(1, 2);
			ola.tiempoDesfase = i;
		}

		fondo.Desierto = O("Desierto", g);
		fondo.Desierto.AddComponent<SpriteRenderer>();
		GameObject cielo = O("CieloIluminado", fondo.Desierto, 0, 3);
		cielo.AddComponent<SpriteRenderer>();
		CieloIluminado cieloIluminado = cielo.AddComponent<CieloIluminado>();
		GameObject rayo = O("Rayo", fondo.Desierto, 0.5f, 0);
		rayo.AddComponent<SpriteRenderer>();
		cieloIluminado.rayo = rayo.AddComponent<Rayo>();
		cieloIluminado.rayo.animFrameDuration = 0.05f;
		GameObject sueloRayo = O("SueloRayo", fondo.Desierto, 0.5f, -4);
		sueloRayo.AddComponent<SpriteRenderer>();
		cieloIluminado.rayo.suelo = sueloRayo.AddComponent<SueloRayo>();
		for (int i = 0; i < 2; i++)
		{
			GameObject fijo = O(i == 0 ? "CieloIlumFijoCerca" : "CieloIlumFijoLejos", fondo.Desierto, 0, 2.5f + i);
			fijo.AddComponent<SpriteRenderer>();
			fijo.AddComponent<CieloIlumFijo>().tipo = (CieloIlumFijo.Tipo)i;
		}
	}
}