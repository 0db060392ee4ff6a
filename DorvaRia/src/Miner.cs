namespace DorvaRia
{
	using System.Globalization;
	using System.Runtime.InteropServices;
	using System.Security.Cryptography;
	using System.Text.RegularExpressions;
	using System.Xml;
	using System;
	using System.IO;
	using System.Text;
	using System.Linq;
	using System.Xml.XPath;
	using System.Collections.Generic;
	using System.Threading;

	using Enums;
	using Interfaces;

	/// <summary>
	/// Classe principale du lecteur.
	/// </summary>
	public class Miner : IMiner
	{
		#region - Variables privées

		private const byte ClassVersion = 1;                // Version courante de la classe pour sa sérialisation
		
		private int _tries;                                 // Nombre de tentatives d'accès
		private bool _cancel;                               // Processing interruption flag
		private int _clef;                                  // temporary connection ID
		private int _lastError;                             // dernière erreur "officielle"
		private Exception _lastException;                   // dernière exception
		private int _currentLevel;                          // Niveau d'imbrication courrant du soutuare du Miner

		private Amas<Variable> _variables = new Amas<Variable>();	// Variables et leur contenu

		private Amas<bool> _actionsfound = new Amas<bool>();    // liste des actions trouvées
		private string _sData = string.Empty;                   // chaîne d'analyse
		private List<string> _lData = new List<string>();		// chaîne d'analyse divisés en lignes
		private readonly Map _mainMap;                          // Appariement courant
		private readonly Doc _mainDoc;                          // Document courant

		#endregion

		#region - Codes d'erreurs pour les accesseurs

		private const int ErrBase = 1;

		public const int
			NoError = 0,
			BadVersion = ErrBase,
			FileNotFound = ErrBase + 1,
			CanNotOpen = ErrBase + 2,
			BadFile = ErrBase + 3,
			Canceled = ErrBase + 10,
			GenericError = ErrBase + 11,
			BadHeader = ErrBase + 12,
			BadFooter = ErrBase + 13,
			BadBlock = ErrBase + 14,
			BadZone = ErrBase + 15,
			MissingData = ErrBase + 16,
			ExceptionOccurred = ErrBase + 17;

		#endregion

		#region - Membres publics

		// Permet à l'enregistrement de ne pas être appelé plusieurs fois (IDs incréhensibles)
		private bool _loggable;
		private bool _logged;

		public IMinerCallback Owner { get; private set; }

		public int CountryCode { get; set; }	// numéro de pays pour les locutions
		public MapTypes MapType { get; set; }	// type d'appariement
		public string WrapChar { get; set; }	// caratère de wrap
		public int WrapWidth { get; set; }		// longueur du wrap si caractère absent
		public int MaxAsciiColsCount { get; set; }		// taille max d'affichage en ascii

		public bool MapIsValid { get; private set; }	// Le fichier d'appariement a été lu avec succès
		public string MapFilename { get; private set; } // Nom du fichier d'appariement courant
		public string DataFilename { get; set; }		// Nom du fichier de données courant

		public int NData { get; set; }			// nombre caractères dans l'analyse codée
		public string SData
		{
			get { return _sData; }
			set { _sData = value; }				// l'assignation doit être possible pour les zones/actions 'direct'
		}

		public List<string> LData
		{
			get { return _lData; }
			set { _lData = value; }				// l'assignation doit être possible pour les zones/actions 'direct'
		}

		/// <summary>
		/// Reading LastError resets it to NoError, so a second read returns NoError. Read it once
		/// and keep the value.
		/// </summary>
		public int LastError
		{
			get
			{
				// lire le code erreur remet à zero
				var errcode = _lastError;
				_lastError = NoError;
				return errcode;
			}
		}

		public Exception LastException
		{
			// Like LastError, reading this clears it.
			get
			{
				var lexcep = _lastException;
				_lastException = null;
				return lexcep;
			}
		}

		public bool Logged
		{
			get { return _logged; }
		}

		public Amas<Variable> Variables
		{
			get { return _variables; }
		}

		public int Product { get; set; }
		public int Features { get; set; }

		public Amas<Target> CurrentTargets { get; set; } // Cibles locales après une analyse

		public Map MainMap
		{
			get { return _mainMap; }
		}

		public Doc MainDoc
		{
			get { return _mainDoc; }
		}

		public object VariablesList
		{
			get
			{
				// renvoyer les variables et leurs données sous forme d'un tableau d'objets
				object[] retVar = new object[_variables.Count];
				var i = 0;
				foreach (Variable v in _variables.Objects)
				{
					// The status codes are 3 for new, 2 for found and 1 for neither. New wins over
					// Found.
					int defaut = v.New ? 3 : (v.Found ? 2 : 1);
					retVar[i++] = new object[]
					              {
					              	v.Name,
					              	v.Value,
					              	defaut,
					              	v.Level,
					              };
				}
				return retVar;
			}
		}

		public Amas<bool> ActionsFound
		{
			get { return _actionsfound; }
		}


		/// <summary>
		/// Gestion des accès au Miner principal.
		/// </summary>
		/// <param name="owner">L'objet lanceur qui reçoit les callbacks.</param>
		/// <param name="product">The PID of the app that requests the miner.</param>
		public Miner(IMinerCallback owner, int product = 0)
		{
			Product = product;
			Owner = owner;
			_mainDoc = new Doc(this);
			_mainMap = new Map(this);
			// By default lines are split on the system newline; WrapWidth is used only when
			// WrapChar is empty.
			WrapChar = Environment.NewLine;
			WrapWidth = 80;
			MaxAsciiColsCount = 500;
			MapFilename = string.Empty;         // pas de fichier de mapping par défaut
			DataFilename = string.Empty;        // pas de fichier de données par défaut
			CurrentTargets = new Amas<Target>();	// No targets
		}

		#region - API embarquée dans la dll

		/// <summary>
		/// Login Step 1
		/// </summary>
		public int Connect()
		{
			_tries = 0;
			_loggable = true;
			var bytes = new byte[4];
			using (var rng = new RNGCryptoServiceProvider())
			{
				rng.GetBytes(bytes);
			}
			// Masking with int.MaxValue clears the sign bit, so the key handed back is never
			// negative. Login compares against the value kept in _clef.
			return _clef = BitConverter.ToInt32(bytes, 0) & int.MaxValue;
		}

		/// <summary>
		/// Login or relogin after request code with a valid key
		/// </summary>
		///   <returns>Code d'erreur</returns>
		public int Login(int key, int pid)
		{
			var retErr = NoError;
			var lockid = 0;

			// Reset
			Product = Features = 0;
			_logged = false;

			++_tries;

			if (!_loggable)
			{
				retErr = BadVersion;
			}
			else
			{
				// Only one Login is accepted per Connect. A second call returns BadVersion until
				// Connect is called again.
				_loggable = false;

				switch (pid)
				{
					case (int)Products.Toucan:
						// Counts the set bits of _clef at the even positions 0, 2, … 30. Example:
						// _clef = 5 (bits 0 and 2) gives lockid = 2 before the month factor.
						for (int k = 0, o = 1; k < 31; k += 2, o <<= 2)
						{
							if ((_clef & o) > 0)
								++lockid;
						}
						// The expected key depends on the current month, so a key computed in one
						// month is refused in another.
						lockid *= DateTime.Now.Month;               // toutes les étoiles ont des plombes différentes
						lockid = lockid + (lockid + 1) << 8 + (lockid + 2) << 16;
						lockid ^= _clef;                 			// final XOR      
						if (lockid != key)
						{
							retErr = CanNotOpen;      // bad connection
							break;
						}
						Product = pid;
						Features = (int)ProductFeatures.Toucan;
						_logged = true;
						_tries = 0;
						break;      // valid connection

					case (int)Products.Pelican:
						// Counts the set bits of _clef at every third position (0, 3, … 30) before
						// mixing in the current month.
						for (int k = 0, o = 1; k < 31; k += 3, o <<= 3)
						{
							if ((_clef & o) > 0)
								++lockid;
						}
						lockid = (lockid + 1) * (1 << DateTime.Now.Month) + (lockid + DateTime.Now.Month) * (1 << (24 - DateTime.Now.Month));
						lockid ^= _clef;                 			// final XOR      
						if (lockid != key)
						{
							retErr = CanNotOpen;      // bad connection
							break;
						}
						Product = pid;
						Features = (int)ProductFeatures.Pelican;
						_logged = true;
						_tries = 0;
						break;      // valid connection

					default:
						retErr = FileNotFound;
						break;
				}
			}

			// _tries is reset only on a successful login or by Connect, so the third failed call
			// in a row throws instead of returning an error code.
			if (retErr != NoError && _tries == 3)
			{
				throw new UnauthorizedAccessException("Invalid connexion");
			}

			return retErr;
		}

		/// <summary>
		/// Start one level of map according to Map and se_Fx definitions
		/// </summary>
		///   <param name="fromThis"> Contexte initial.</param>
		///   <returns> Code d'erreur le cas échéant.</returns>
		public int Start(Doc fromThis)
		{
			// Miner main function
			if (!MapIsValid) return MissingData;

			// A null context means a top-level call. It switches to the main document, resets the
			// level, the cancel flag and the variables, and seeds @JOB_NAME.
			if (fromThis == null) ResetAnalysis(ref fromThis);

			var fMin = fromThis.Min;
			var fMax = fromThis.Max;

			// No data in flux mode
			if (MapType == MapTypes.Flux && fMax == 0) return MissingData;

			var retErr = NoError;
			// début du travail, deb==0, fin==0 si extensible

			++_currentLevel;
			try
			{
				if (fromThis.IsDynamic || MapType == MapTypes.Flux)
				{
					// Points d'entrée et de sortie des structures fixes
					retErr = BadHeader;
					// If the header is not found, fMin stays at the context start.
					if (Core.Eval(SData, fromThis, fromThis.Header, fMin, fMax, ShiftCode.AfterMark, fMin))
					{
						fMin = fromThis.Header.Value;
					}

					// pas à zéro dans le cas ou le header est placé après le footer
					var code = (fromThis.Footer.Code == SeekCode.While || fromThis.Footer.Code == SeekCode.Until)
							   ? ShiftCode.BeforeMark : ShiftCode.OnMark;
					retErr = BadFooter;
					if (Core.EvalRev(SData, fromThis, fromThis.Footer, fMin, fMax, code))
					{
						fMax = fromThis.Footer.Value;
					}
				}

				retErr = BadBlock;

				// Déroulement de la structure en cours
				if (fromThis.IsDynamic)
				{
					var fb = new Dynamic();
					fb.Start(this, fromThis, _currentLevel, Core.GetDataChars(SData, NData, fMin, fMax), ref _cancel);
					if (_cancel)
					{
						SetData(string.Empty);			// vidange des données
						retErr = Canceled;
						goto exit;
					}
					retErr = NoError;
				}
				else if (MapType == MapTypes.Flux)
				{
					// Pas de structure dynamique
					// Le step semble nécessaire sinon translations cassées

					var block = new Block(fromThis.AnyBlock);

					while (fMin < fMax)
					{
						// recherche la fin du bloc (beyond 0 by default: something is always done)
						Core.Eval(SData, fromThis, fromThis.Break, fMin, fMax, ShiftCode.IncludeMark, fMax);
						// The break is searched from fMin first and then again from fMin + 1. If
						// both fail, the whole level stops with MissingData.
						if (fromThis.Break.Value < fMin)  // was not found
						{
							// A partir du marqueur suivant...
							Core.Eval(SData, fromThis, fromThis.Break, fMin + 1, fMax, ShiftCode.IncludeMark, fMax);
							if (fromThis.Break.Value < fMin)
							{
								retErr = MissingData;
								goto exit;
							}
						}

						var located = fromThis.Break.Value;
						// A block that runs to the end of data without a break only triggers
						// output if a zone, polyzone or action finds something.
						bool isActive = located != fMax;

						retErr = BadZone;

						// Lit les zones d'analyse en cours
						foreach (Zone z in block.Zones.Objects)
						{
							// Default values (done anyway when clearing)
							z.Found = false;

							if (z.Enabled)   // born via map
							{
								if (Core.Eval(SData, block, z.Start, fMin, located, ShiftCode.AfterMark, 0))
								{
									// Recherche du finish dans le bloc restreint
									Core.Eval(SData, block, z.End, z.Start.Value, located, ShiftCode.BeforeMark, located);
									// A zone counts as found only if its end is not before its
									// start.
									z.Found = (z.End.Value >= z.Start.Value); // found
									if (z.Found)
									{
										if (z.Direct)
										{
											// Extract text
											z.GetData();
											if (z.Found)
											{
												// Ajouter aux variables
												SetVariable(z.Name, z.Value, _currentLevel);
												// Si quelque chose a été trouvé, lancre une sortie
												if (!string.IsNullOrEmpty(z.Value) && located == fMax) isActive = true;
											}
										}
										else
										{
											// Réentrant
											z.Part.Min = z.Start.Value;
											z.Part.Max = z.End.Value;
											// The recursive call raises _currentLevel itself.
											// Cancellation is seen here only through the shared
											// _cancel flag, because its return code is ignored.
											Start(z.Part);
											if (_cancel)
											{
												SetData(string.Empty);			// vidange des données
												retErr = Canceled;
												goto exit;
											}
										}
									}
								}
							}
						} // lecture des zones

						// Lit les polyzones d'analyse en cours
						foreach (Polyzone pz in block.Polyzones.Objects)
						{
							pz.ItemsList.Clear();
							// Each polyzone search restarts at the block start and moves to
							// End.After after each item until it passes the break.
							int noof = fMin;
							if (pz.Enabled)
							{
								while (Core.Eval(SData, block, pz.Start, noof, located, ShiftCode.AfterMark, 0))
								{
									if (!Core.Eval(SData, block, pz.End, pz.Start.Value, located, ShiftCode.BeforeMark,
												   0)) break; // pas trouvé (oubli de fermer un ou plusieurs items)

									// ATTENTION, on exclut tout les cas où un sous-bloc touche la zone
									if (!AreaContainsSub(block, pz.Start.Value, pz.End.Value) && pz.GetData())
									{
										// Ajouter aux variables
										SetVariable(pz.NTransed, pz.VTransed, _currentLevel);
										// Si quelque chose a été trouvé, lance une sortie
										isActive = true;
									}

									// Passer à la suite après avoir enregistré les données
									if ((noof = pz.End.After) > located)
										break;		// fini jusqu'à la fin cette fois !!!
								}
							}
						} // lecture des polyzones

						// Analyses des actions
						_actionsfound = new Amas<bool>();
						foreach (Action a in block.Actions.Objects)
						{
							// A missing action gets Start.Value = -1 so later readers can tell it
							// was not located.
							if (!(a.Found = Core.Eval(SData, block, a.Start, fMin, located, ShiftCode.OnMark, 0)))
								a.Start.Value = -1;
							// A true Param[2] inverts the test, so the action fires when its mark
							// is absent.
							if (VariantHelper.VariantToBool(a.Start.Param[2]))
								a.Found = !a.Found;    // inverse le comportement de la routine
							_actionsfound.Add(a.Name, a.Found);    // garder une trace dans tous les cas
							if (a.Found)
							{
								isActive = true;		// Une action a été effectuée
								switch (a.Proc)
								{
									case FxCode.NoProcess:
										// Action sans conséquence particulière au start
										isActive = false;
										break;

									case FxCode.StopScan:
										// Arrêt des analyses
										_cancel = true;
										// A true Args[1] makes the stop report GenericError;
										// otherwise it is a clean stop. The code is also kept in
										// _lastError for the caller.
										retErr = Convert.ToBoolean(a.Args[1]) ? GenericError : NoError;
										_lastError = retErr;
										goto exit;

									case FxCode.SetValue:
									case FxCode.SetControl:
										// positionne une variable avec une valeur. Ex: SAIS_001=99
										// permet de déclencher une sortie immédiate avec la ligne de seek sans
										// tenir compte de l'action sur Nfound
										if ((a.Priority || !_variables.HasKey(a.Args[1].ToString())
											|| !_variables[a.Args[1].ToString()].New))	// si pas déjà un flag new
										{
											SetVariable(a.Args[1].ToString(), a.Args[2].ToString(), _currentLevel);
										}
										break;
								}
								// Only NoProcess clears isActive, so a NoProcess match ends the
								// action list for this block.
								if (!isActive) break; // Une action a suffit
							}
						} // action suivante

						// Just in case...
						CurrentTargets = fromThis.Targets;

						// Sortie auto
						if (block.AutoPrint & isActive)
							Owner.OnDataReady(ref _cancel);

						// KeepData keeps the variables flagged New for the next block, except
						// @PAGE_BREAK, which must not fire twice.
						if (block.KeepData)
						{
							if (_variables.HasKey("@PAGE_BREAK")) _variables["@PAGE_BREAK"].New = false;
						}
						else
						{
							// Consommation des variables pour ne pas les renvoyer 2 fois
							foreach (Variable v in _variables.Objects)
							{
								// Variables of this level and deeper are marked sent. Outer-level
								// values stay New for their own block.
								if (v.Level >= _currentLevel) v.New = false;
							}
						}

						retErr = NoError;
						if (_cancel)
						{
							retErr = Canceled;
							SetData(string.Empty);			// vidange des données
							goto exit;
						}

						// The next block starts just after the break position.
						fMin = located + 1;         // juste apres le marqueur
					} // recherche le bloc suivant
				} // Lecture binaire
				else if (MapType == MapTypes.Xml)
				{
                    // Without a loaded XML node there is nothing to read, and retErr is still
                    // BadBlock.
                    if (fromThis.Ref == null) goto exit;
					var block = new Block(fromThis.AnyBlock);

					// XPath supported - No <break/> is the same as <break param="/"/>
					var xpath = string.IsNullOrEmpty(fromThis.Break.Param[1] as string)
									? fromThis.Ref.SelectNodes(".", MainDoc.XmlNamespaceManager)
									: fromThis.Ref.SelectNodes(((string)fromThis.Break.Param[1]).TrimEnd('/'),
															   MainDoc.XmlNamespaceManager);


					retErr = NoError;

					if (xpath != null)
					{
						foreach (XmlNode subdoc in xpath)
						{
							// Unless KeepData is set, each selected node starts from the defaults
							// plus @JOB_NAME.
							if (!block.KeepData) ResetVariables();
							// Unlike flux mode, every XML node is active by default, so with
							// AutoPrint each node produces output.
							bool isActive = true;

							// Lit les zones d'analyse en cours
							foreach (Zone z in block.Zones.Objects)
							{
								if (!z.Enabled) continue; // dead zone

								// Pas via map really born from map
								// Pas forcément cherché dans subdoc, mais dans tout l'xml...
								if (z.Start.Param[3] != null)
								{
									z.Start.NodeList = subdoc.SelectNodes(z.Start.Param[1].ToString(),
																			MainDoc.XmlNamespaceManager);
									z.Start.Ref = subdoc.SelectSingleNode(z.Start.Param[1].ToString(),
																			MainDoc.XmlNamespaceManager);
									z.Found = z.Start.NodeList.Count > 0;
									if (z.Found)
									{
										z.GetData();
										SetVariable(z.Name, z.Value, _currentLevel);
									}
								}
								else
								{
									// Pas forcément cherché dans subdoc, mais dans tout l'xml...
									z.Start.Ref = subdoc.SelectSingleNode(z.Start.Param[1].ToString(),
																			MainDoc.XmlNamespaceManager);
									z.Found = z.Start.Ref != null;
									if (!z.Found) continue;

									if (!z.Direct)
									{
										z.Part.Ref = z.Start.Ref;
										Start(z.Part); // Whoa!
										if (!_cancel) continue;

										retErr = Canceled;
										SetData(string.Empty); // vidange des données
										goto exit;
									}

									// Extract text
									z.GetData();
									SetVariable(z.Name, z.Value, _currentLevel);
								}
							} // lecture des zones

							// Lit les polyzones d'analyse en cours
							foreach (Polyzone pz in block.Polyzones.Objects)
							{
								pz.ItemsList.Clear();
								if (!pz.Enabled) continue;

								var start = subdoc.SelectNodes(pz.Start.Param[1].ToString(), MainDoc.XmlNamespaceManager);
								var end = subdoc.SelectNodes(pz.End.Param[1].ToString(), MainDoc.XmlNamespaceManager);
								if (start == null || end == null) continue;

								// une zone à zéro match ne sera même pas entrée
								// une zone non fermée n'est pas prise en compte
								for (int x = 0, m = Math.Min(start.Count, end.Count); x < m; x++)
								{
									if (!pz.GetData(start[x], end[x])) continue;

									// Ajouter aux variables
									SetVariable(pz.NTransed, pz.VTransed, _currentLevel);
								}
							} // lecture des polyzones

							// Analyses des actions
							_actionsfound = new Amas<bool>();
							foreach (Action a in block.Actions.Objects)
							{
								// Prepare and find
								var pattern = a.Start.Param[1].ToString();
								// A pattern starting with ".[" is rewritten from the path of the
								// current node, so the index applies among that node's siblings.
								if (pattern.StartsWith(".["))
								{
									// replace with dot ".[1]" by using this kind of curious xpath
									pattern = pattern.Replace(".[" , VariantHelper.GetXPath_UsingPreviousSiblings(subdoc) + "[");
								}
								a.Ref = subdoc.SelectSingleNode(pattern, MainDoc.XmlNamespaceManager);
								a.Found = a.Ref != null;
								if (VariantHelper.VariantToBool(a.Start.Param[2]))
									a.Found = !a.Found;  // inverse le comportement de la routine
								_actionsfound.Add(a.Name, a.Found);    // garder une trace dans tous les cas
								if (a.Found)
								{
									isActive = true;      // Une action a été effectuée

									switch (a.Proc)
									{
										case FxCode.NoProcess:
											// Action sans conséquence particulière au start
											isActive = false;
											break;

										case FxCode.StopScan:
											// Arrêt des analyses
											_cancel = true;
											retErr = Convert.ToBoolean(a.Args[1]) ? GenericError : NoError;
											_lastError = retErr;
											goto exit;

										case FxCode.SetValue:
										case FxCode.SetControl:
											// positionne une variable avec une valeur. Ex: SAIS_001=99
											// permet de déclencher une sortie immédiate avec la ligne de seek sans
											// tenir compte de l'action sur Nfound
											if ((a.Priority || !_variables.HasKey(a.Args[1].ToString())
												|| !_variables[a.Args[1].ToString()].New)) // si pas déjà un flag new
											{
												SetVariable(a.Args[1].ToString(), a.Args[2].ToString(), _currentLevel);
											}
											break;
									}
									if (!isActive) break; // C'ext suffisant
								}
							} // action suivante

							// Just in case...
							CurrentTargets = fromThis.Targets;

							// Sortie auto
							if (block.AutoPrint & isActive)
								Owner.OnDataReady(ref _cancel);

							if (block.KeepData)
							{
								if (_variables.HasKey("@PAGE_BREAK")) _variables["@PAGE_BREAK"].New = false;
							}
							else
							{
								// Consommation des variables pour ne pas les renvoyer 2 fois
								foreach (Variable v in _variables.Objects)
								{
									if (v.Level >= _currentLevel) v.New = false;
								}
							}

							retErr = NoError;
							if (_cancel)
							{
								retErr = Canceled;
								SetData(string.Empty);			// vidange des données
								goto exit;
							}
						} // recherche le bloc suivant
					}
				} // Lecture XML
			}
			catch (XPathException e)
			{
				// cause of the exception
				_lastError = ExceptionOccurred;
				_lastException = e;
				retErr = ExceptionOccurred;
				goto exit;
			}
			catch (Exception e)
			{
				_lastError = retErr = GenericError;
				// cause of the exception
				_lastException = e;
				goto exit;
			}


			// Supprimer les variables qui ont été ajoutés localement
			// Fondamentalement pour les télécopies, tournées, translations avec <start />
			if (!(fromThis.Equals(_mainDoc)))
				for (int k = _variables.Count - 1; k >= 0; k--)
				{
					if (_variables[k].Name.StartsWith("@") && _variables[k].Level == _currentLevel)
						_variables.Remove(k);      // pas de surprise lors du get...
				}

		exit:

			if (--_currentLevel == 0)
			{
				foreach (Variable v in _variables.Objects)
				{
					v.New = false;
				}
				SetData(string.Empty);			// vidange des données
			}
			return retErr;
		}

		/// <summary>
		/// Start level to collect header, footer and sub-blocks indexes
		/// </summary>
		///   <param name="fromThis"> Contexte initial.</param>
		///   <returns> Code d'erreur le cas échéant.</returns>
		public int ScanAll(Doc fromThis)
		{
			// Miner collect structure function
			if (!MapIsValid) return MissingData;

			if (fromThis == null) ResetAnalysis(ref fromThis);

			var fMin = fromThis.Min;
			var fMax = fromThis.Max;

			// No data in flux mode
			if (MapType == MapTypes.Flux && fMax == 0) return MissingData;

			++_currentLevel;
			var retErr = NoError;
			// Recursive calls on the same context overwrite Break, so a copy is restored on exit.
			var breakPos = new Position(fromThis.Break);		// for re-entrant calls
			Block block;

			// début du travail, deb==0, fin==0 si extensible
			try
			{
				// To get subblocks
				fromThis.Blocks = new List<Block>();

				// first instance
				block = new Block(fromThis.AnyBlock) { Variables = new Amas<Variable>() };

				retErr = BadBlock;
				if (MapType == MapTypes.Flux)
				{
					// Points d'entrée et de sortie des structures fixes
					retErr = BadHeader;
					if (Core.Eval(SData, fromThis, fromThis.Header, fMin, fMax, ShiftCode.AfterMark, fMin))
					{
						fMin = fromThis.Header.Value;
					}

					// pas à zéro dans le cas ou le header est placé après le footer
					var code = (fromThis.Footer.Code == SeekCode.While || fromThis.Footer.Code == SeekCode.Until)
							   ? ShiftCode.BeforeMark : ShiftCode.OnMark;
					retErr = BadFooter;
					if (Core.EvalRev(SData, fromThis, fromThis.Footer, fMin, fMax, code))
					{
						fMax = fromThis.Footer.Value;
					}

					while (fMin < fMax)
					{
						// To get subblocks
						fromThis.Blocks.Add(block);

						var isActive = true;

						// recherche la fin du bloc (beyond 0 by default: something is always done)
						Core.Eval(SData, fromThis, fromThis.Break, fMin, fMax, ShiftCode.IncludeMark, fMax);
						if (fromThis.Break.Value < fMin)  // was not found
						{
							// A partir du marqueur suivant...
							Core.Eval(SData, fromThis, fromThis.Break, fMin + 1, fMax, ShiftCode.IncludeMark, fMax);
							if (fromThis.Break.Value < fMin)
							{
								retErr = MissingData;
								goto exit;
							}
						}

						// To get subblocks
						block.Start = fMin;
						// From the second block on, the start moves back one position, onto the
						// end of the previous break (fMin was End + 1).
						if (fromThis.Blocks.Count > 1) block.Start--;
						block.End = fromThis.Break.Value;
						// The first instance also sets the bounds of the template block.
						if (fromThis.Blocks.Count == 1)
						{
							fromThis.AnyBlock.Start = fMin;
							fromThis.AnyBlock.End = fromThis.Break.Value;
						}

						retErr = BadZone;

						// Lit les zones d'analyse en cours
						foreach (Zone z in block.Zones.Objects)
						{
							// Default values (done anyway when clearing)
							z.Found = false;

							if (!z.Enabled) continue; // dead zone
							if (!Core.Eval(SData, block, z.Start, fMin, block.End, ShiftCode.AfterMark, 0)) continue;

							// Recherche du finish dans le bloc restreint
							Core.Eval(SData, block, z.End, z.Start.Value, block.End, ShiftCode.BeforeMark, block.End);
							// This is looser than in Start: an end one position before the start
							// still counts, which allows an empty zone.
							z.Found = (z.End.Value > z.Start.Value - 2); // found
							if (!z.Found) continue;

							if (z.Direct)
							{
								z.GetData();
								if (!z.Found) continue;

								// Ajouter aux variables
								SetVariable(z.Name, z.Value, _currentLevel);
								continue;
							}

							// Réentrant
							z.Part.Min = z.Start.Value;
							z.Part.Max = z.End.Value;
							ScanAll(z.Part); // Whoa ...
						} // lecture des zones

						// Lit les polyzones d'analyse en cours
						foreach (Polyzone pz in block.Polyzones.Objects)
						{
							pz.ItemsList.Clear();
							int noof = fMin;
							if (!pz.Enabled) continue;

							while (Core.Eval(SData, block, pz.Start, noof, block.End, ShiftCode.AfterMark, 0))
							{
								if (!Core.Eval(SData, block, pz.End, pz.Start.Value, block.End, ShiftCode.BeforeMark, 0))
									break; // pas trouvé (oubli de fermer un ou plusieurs items)

								// ATTENTION, on exclut tout les cas où un sous-bloc touche la zone
								if (!AreaContainsSub(block, pz.Start.Value, pz.End.Value) && pz.GetData()
									&& pz.NTransed.Length > 0)
								{
									// Ajouter aux variables
									SetVariable(pz.NTransed, pz.VTransed, _currentLevel);
								}
			
								// Passer à la suite après avoir enregistré les données
								if ((noof = pz.End.After) > block.End)
									break;		// fini jusqu'à la fin cette fois !!!
							}
						} // lecture des polyzones

						// Analyses des actions
						_actionsfound = new Amas<bool>();
						foreach (Action a in block.Actions.Objects)
						{
							if (!(a.Found = Core.Eval(SData, block, a.Start, fMin, block.End, ShiftCode.OnMark, 0)))
								a.Start.Value = -1;
							if (a.Start.Param[2] is bool
								&& (bool)a.Start.Param[2])
								a.Found = !a.Found;    // inverse le comportement de la routine
							_actionsfound.Add(a.Name, a.Found);    // garder une trace dans tous les cas
							if (a.Found) switch (a.Proc)
							{
								case FxCode.NoProcess:
									// Action sans conséquence particulière au start
									isActive = false;
									break;

								case FxCode.StopScan:
									// Arrêt des analyses
									fMin = fMax + 1;      // pour quitter
									break;

								case FxCode.SetValue:
								case FxCode.SetControl:
									// positionne une variable avec une valeur. Ex: SAIS_001=99
									// permet de déclencher une sortie immédiate avec la ligne de seek sans
									// tenir compte de l'action sur Nfound
									if ((a.Priority
										|| !_variables.HasKey((string)a.Args[1])
										|| !_variables[(string)a.Args[1]].New)) // si pas déjà un flag new
										SetVariable((string)a.Args[1], a.Args[2].ToString(), _currentLevel);
									break;
							}
							if (!isActive) break; // Une seule action à la fois
						}

						if (fMin <= fMax) fMin = block.End + 1;         // juste apres le marqueur

						// validation de la descente
						if (isActive)
						{
							// An active block keeps a copy of the variables: all of them with
							// KeepData, otherwise new ones, outer-level ones and @DEFAULT_ ones.
							if (block.KeepData)
								 block.Variables.Merge(_variables);
							else
								foreach (Variable vt in _variables.Objects)
								{
									if (vt.New || vt.Level < _currentLevel || vt.Name.StartsWith("@DEFAULT_"))
										block.Variables.Add(new Variable(vt));
								}
						}

						if (block.KeepData)
						{
							if (_variables.HasKey("@PAGE_BREAK")) _variables["@PAGE_BREAK"].New = false;
						}
						else
						{
							// Consommation des variables pour ne pas les renvoyer 2 fois
							foreach (Variable v in _variables.Objects)
							{
								if (v.Level >= _currentLevel) v.New = false;
							}
						}

						// An active block is kept and a fresh copy is used for the next instance.
						// An inactive one is taken back out of the list.
						if (isActive)
							// Used only if there is a "next instance"
							block = new Block(block) { Variables = new Amas<Variable>() };
						else
							fromThis.Blocks.Remove(block);
					} // recherche le bloc suivant
				} // Lecture binaire

				if (MapType == MapTypes.Xml)
				{
                    if (fromThis.Ref == null) goto exit;

					// <break param=".[1]" /> means that there is no subdividing of the file as in ASCII formats. 
					// The whole file is taken in one shot
					var xpath = string.IsNullOrEmpty(fromThis.Break.Param[1] as string)
									? fromThis.Ref.SelectNodes(".", MainDoc.XmlNamespaceManager)
									: fromThis.Ref.SelectNodes(((string)fromThis.Break.Param[1]).TrimEnd('/'),
															   MainDoc.XmlNamespaceManager);

					retErr = NoError;

					if (xpath != null)
					{
						foreach (XmlNode subdoc in xpath)
						{
							// To get subblocks
							fromThis.Blocks.Add(block);

							var isActive = true;

							// Lit les zones d'analyse en cours
							foreach (Zone z in block.Zones.Objects)
							{
								if (!z.Enabled) continue; // dead zone

								// Pas via map really born from map
								// Pas forcément cherché dans subdoc, mais dans tout l'xml...
								if (z.Start.Param[3] != null)
								{
									z.Start.NodeList = subdoc.SelectNodes(z.Start.Param[1].ToString(),
																			MainDoc.XmlNamespaceManager);
									z.Start.Ref = subdoc.SelectSingleNode(z.Start.Param[1].ToString(),
																			MainDoc.XmlNamespaceManager);
									z.Found = z.Start.NodeList.Count > 0;
									if (z.Found)
									{
										z.GetData();
										SetVariable(z.Name, z.Value, _currentLevel);
									}
								}
								else
								{
									// Pas forcément cherché dans subdoc, mais dans tout l'xml...
									z.Start.Ref = subdoc.SelectSingleNode(z.Start.Param[1].ToString(),
																			MainDoc.XmlNamespaceManager);
									z.Found = z.Start.Ref != null;
									if (!z.Found) continue;

									if (!z.Direct)
									{
										// Réentrant
										z.Part.Ref = z.Start.Ref;
										Start(z.Part); // No info except cancellation...
										if (!_cancel) continue;
										retErr = Canceled;
										SetData(string.Empty); // vidange des données
										goto exit;
									}

									// Extract text
									z.GetData();
									SetVariable(z.Name, z.Value, _currentLevel);
								}
							} // lecture des zones

							// Lit les polyzones d'analyse en cours
							foreach (Polyzone pz in block.Polyzones.Objects)
							{
								pz.ItemsList.Clear();
								if (!pz.Enabled) continue;

								var start = subdoc.SelectNodes(pz.Start.Param[1].ToString(), MainDoc.XmlNamespaceManager);
								var end = subdoc.SelectNodes(pz.End.Param[1].ToString(), MainDoc.XmlNamespaceManager);
								if (start == null || end == null) continue;

								// une zone à zéro match ne sera même pas entrée
								// une zone non fermée n'est pas prise en compte
								for (int x = 0, m = Math.Min(start.Count, end.Count); x < m; x++)
								{
									if (!pz.GetData(start[x], end[x])) continue;

									// Ajouter aux variables
									SetVariable(pz.NTransed, pz.VTransed, _currentLevel);
								}
							} // lecture des polyzones

							// Analyses des actions
							_actionsfound = new Amas<bool>();
							foreach (Action a in block.Actions.Objects)
							{
								// Prepare and find
								var pattern = a.Start.Param[1].ToString();
								if (pattern.StartsWith(".["))
								{
									// replace with dot ".[1]" by using this kind of curious xpath
									pattern = pattern.Replace(".[", VariantHelper.GetXPath_UsingPreviousSiblings(subdoc) + "[");
								}
								a.Found = ((a.Ref = subdoc.SelectSingleNode(pattern, MainDoc.XmlNamespaceManager)) != null);
								if (VariantHelper.VariantToBool(a.Start.Param[2])) a.Found = !a.Found;
								if (a.Found)
								{
									isActive = true;      // Une action a été effectuée

									switch (a.Proc)
									{
										case FxCode.NoProcess:
											// Action sans conséquence particulière au start
											isActive = false;
											break;

										case FxCode.StopScan:
											// Arrêt des analyses
											_cancel = true;
											// The error flag is read from Args[1] and the code
											// is also kept in _lastError.
											retErr = Convert.ToBoolean(a.Args[1]) ? GenericError : NoError;
											_lastError = retErr;
											goto exit;

										case FxCode.SetValue:
										case FxCode.SetControl:
											// positionne une variable avec une valeur. Ex: SAIS_001=99
											// permet de déclencher une sortie immédiate avec la ligne de seek sans
											// tenir compte de l'action sur Nfound
											if ((a.Priority || !_variables.HasKey(a.Args[1].ToString())
												|| !_variables[a.Args[1].ToString()].New)) // si pas déjà un flag new
												SetVariable(a.Args[1].ToString(), a.Args[2].ToString(), _currentLevel);
											break;
									}
								}
								if (!isActive) break; // Une seule action à la fois
							}

							// validation de la descente
							if (isActive)
							{
								if (block.KeepData)
									block.Variables.Merge(_variables);
								else
									foreach (Variable vt in _variables.Objects)
									{
										if (vt.New || vt.Level < _currentLevel || vt.Name.StartsWith("@DEFAULT_"))
											block.Variables.Add(new Variable(vt));
									}
							}

							if (block.KeepData)
							{
								if (_variables.HasKey("@PAGE_BREAK")) _variables["@PAGE_BREAK"].New = false;
							}
							else
							{
								// Consommation des variables pour ne pas les renvoyer 2 fois
								foreach (Variable v in _variables.Objects)
								{
									if (v.Level >= _currentLevel) v.New = false;
								}
							}
							
							if (isActive)
								// Used only if there is a "next instance"
								block = new Block(block) { Variables = new Amas<Variable>() };
							else
								fromThis.Blocks.Remove(block);
						} // recherche le bloc suivant
					}
				} // Lecture XML
			}
			catch (Exception e)
			{
				// cause of the exception
				_lastError = retErr = GenericError;
				_lastException = e;
				goto exit;
			}
			
			// Supprimer les variables qui ont été ajoutés localement
			// Fondamentalement pour les télécopies, tournées, translations avec <start />
			if (!(fromThis.Equals(_mainDoc)))
				for (int k = _variables.Count - 1; k >= 0; k--)
				{
					if (_variables[k].Name.StartsWith("@") && _variables[k].Level == _currentLevel)
						_variables.Remove(k);      // pas de surprise lors du get...
				}

		exit:

			if (--_currentLevel == 0)
			{
				foreach (Variable v in _variables.Objects)
				{
					v.New = false;
				}
			}
			// Restores the break saved at entry, on every path that reaches exit.
			fromThis.Break = breakPos;
			return retErr;
		}

		/// <summary>
		/// Analyse in one pass by stopping on the first found structure
		/// </summary>
		///   <param name="fromThis"> Contexte initial.</param>
		///   <returns> Code d'erreur le cas échéant.</returns>
		public int ScanOne(Doc fromThis)
		{
			// Miner collect pattern function
			if (!MapIsValid) return MissingData;

			if (fromThis == null) ResetAnalysis(ref fromThis);

			var fMin = fromThis.Min;
			var fMax = fromThis.Max;

			// No data in flux mode
			if (MapType == MapTypes.Flux && fMax == 0) return MissingData;

			var block = fromThis.AnyBlock;
			int start;
			FxCode proc;

			if (MapType == MapTypes.Flux)
			{
				// Points d'entrée et de sortie des structures fixes
				if (Core.Eval(SData, fromThis, fromThis.Header, fMin, fMax, ShiftCode.AfterMark, fMin))
				{
					fMin = fromThis.Header.Value;
				}

				// A footer found at position 0 is treated as not found, and the footer is set to
				// the end of data.
				if (!Core.EvalRev(SData, fromThis, fromThis.Footer, fMin, fMax, ShiftCode.BeforeMark) ||
					fromThis.Footer.Value == 0)
				{
					fromThis.Footer.Value = fMax;
				}
				else
				{
					// si on a placé le footer entre le header et la fin
					fMax = fromThis.Footer.Value;
				}


				// Max du bloc unique aussi avec les markers de périmètre
				Core.Eval(SData, fromThis, fromThis.Break, fMin, fMax, ShiftCode.IncludeMark, fMax);
				if (fromThis.Break.Value < fMin)  // was not found
				{
					// A partir du marqueur suivant...
					Core.Eval(SData, fromThis, fromThis.Break, fMin + 1, fMax, ShiftCode.IncludeMark, fMax);
					if (fromThis.Break.Value < fMin)
					{
						return MissingData;
					}
				}

				var located = fromThis.Break.Value;

				// To get subblocks
				block.Start = fMin;
				block.End = located;

				// Lit les zones d'analyse en cours
				foreach (Zone z in block.Zones.Objects)
				{
					// Default values (done anyway when clearing)
					z.Found = false;

					if (!z.Enabled) continue; // dead zone
					if (!Core.Eval(SData, block, z.Start, fMin, located, ShiftCode.AfterMark, 0)) continue;

					// Recherche du finish dans le bloc restreint
					Core.Eval(SData, block, z.End, z.Start.Value, located, ShiftCode.BeforeMark, located);
					z.Found = (z.End.Value > z.Start.Value - 2); // found
					if (!z.Found) continue;

					if (z.Direct)
					{
						// Extract text
						z.GetData();
						if (!z.Found) continue;

						// Ajouter aux variables
						SetVariable(z.Name, z.Value, _currentLevel);
						continue;
					}

					// Réentrant
					z.Part.Min = z.Start.Value;
					z.Part.Max = z.End.Value;
				} // lecture des zones

				// Lit les polyzones d'analyse en cours
				foreach (Polyzone pz in block.Polyzones.Objects)
				{
					pz.ItemsList.Clear();
					start = fMin;
					if (!pz.Enabled) continue;

					while (Core.Eval(SData, block, pz.Start, start, located, ShiftCode.AfterMark, 0))
					{
						if (!Core.Eval(SData, block, pz.End, pz.Start.Value, located, ShiftCode.BeforeMark, 0))
							break; // pas trouvé (oubli de fermer un ou plusieurs items)

						// ATTENTION, on exclut tout les cas où un sous-bloc touche la zone
						if (!AreaContainsSub(block, pz.Start.Value, pz.End.Value) && pz.GetData()
							&& pz.NTransed.Length > 0)
						{
							// Ajouter aux variables
							SetVariable(pz.NTransed, pz.VTransed, _currentLevel);
						}
			
						// Passer à la suite après avoir enregistré les données
						if ((start = pz.End.After) > located)
							break;		// fini jusqu'à la fin cette fois !!!
					}
				} // lecture des polyzones

				// Analyses des actions
				_actionsfound = new Amas<bool>();
				foreach (Action a in block.Actions.Objects)
				{
					if (!(a.Found = Core.Eval(SData, block, a.Start, fMin, located, ShiftCode.OnMark, 0)))
						a.Start.Value = -1;
					if (a.Start.Param[2] is bool
						&& (bool)a.Start.Param[2])
						a.Found = !a.Found;    // inverse le comportement de la routine
					_actionsfound.Add(a.Name, a.Found);    // garder une trace dans tous les cas
					// Every found action is applied in order. Only SetValue/SetControl have an
					// effect in a one-pass scan.
					if (!a.Found) continue;

					// Prendre en compte la première action
					// de celles qui peuvent l'être en Scan One
					proc = a.Proc;
					switch (proc)
					{
						case FxCode.SetValue:
						case FxCode.SetControl:
							if ((a.Priority
								|| !_variables.HasKey((string)a.Args[1])
								|| !_variables[(string)a.Args[1]].New))	// si pas déjà un flag new
							{
								SetVariable((string)a.Args[1], a.Args[2].ToString(),
											_currentLevel);
							}
							break;
						default:
						case FxCode.NoProcess:
						case FxCode.StopScan:
							break;
					}
				}
			}
			else if (MapType == MapTypes.Xml)
			{
				if (fromThis.Ref == null) return MissingData;

				// XPath supported - No <break/> is the same as <break param="/"/>
				var xmlnodes = (fromThis.Break.Param[1] == null)
								   ? fromThis.Ref.SelectNodes(".", MainDoc.XmlNamespaceManager)
								   : fromThis.Ref.SelectNodes((string)fromThis.Break.Param[1], MainDoc.XmlNamespaceManager);

				// Only the first node selected by the break is analysed.
				if (xmlnodes == null || xmlnodes.Count < 1) return BadBlock;

				var xpath = xmlnodes[0];

				// To get subblocks
				// nothing to do more to locate block

				// Lit les zones d'analyse en cours
				foreach (Zone z in block.Zones.Objects)
				{
					if (!z.Enabled) continue; // dead zone

					// Pas via map really born from map
					// Pas forcément cherché dans subdoc, mais dans tout l'xml...
					z.Start.Ref = xpath.SelectSingleNode((string)z.Start.Param[1], MainDoc.XmlNamespaceManager);
					if (z.Start.Param[3] != null)
						z.Start.NodeList = xpath.SelectNodes(z.Start.Param[1].ToString(), MainDoc.XmlNamespaceManager);

					z.Found = (z.Start.Ref != null);
					if (!z.Found) continue;

					if (!z.Direct)
					{
						// The sub-context only gets its node. It is not analysed here.
						z.Part.Ref = z.Start.Ref;
						continue;
					}

					// Extract text
					z.GetData();
					SetVariable(z.Name, z.Value, _currentLevel);
				}

				// Lit les polyzones d'analyse en cours
				foreach (Polyzone pz in block.Polyzones.Objects)
				{
					pz.ItemsList.Clear();
					if (!pz.Enabled) continue;

					var startNodes = xpath.SelectNodes((string)(pz.Start.Param[1]), MainDoc.XmlNamespaceManager);
					var endNodes = xpath.SelectNodes((string)(pz.End.Param[1]), MainDoc.XmlNamespaceManager);
					if (startNodes == null || endNodes == null) continue;

					// une zone à zéro match ne sera même pas entrée
					// une zone non fermée n'est pas prise en compte
					for (int i = 0, m = Math.Min(startNodes.Count, endNodes.Count); i < m; i++)
					{
						if (!pz.GetData(startNodes[i], endNodes[i])) continue;

						// Ajouter aux variables
						SetVariable(pz.NTransed, pz.VTransed, _currentLevel);
					}
				} // lecture des polyzones

				// Analyses des actions
				_actionsfound = new Amas<bool>();
				foreach (Action a in block.Actions.Objects)
				{
					a.Found = ((a.Ref = xpath.SelectSingleNode((string)a.Start.Param[1], MainDoc.XmlNamespaceManager)) != null);
					if (a.Start.Param[2] is bool
						&& (bool)(a.Start.Param[2])) a.Found = !a.Found;

					// Prendre en compte la première action
					// de celles qui peuvent l'être en Scan One
					if (!a.Found) continue;
					proc = a.Proc;
					switch (proc)
					{
						case FxCode.SetValue:
						case FxCode.SetControl:
							if ((a.Priority || !_variables.HasKey((string)a.Args[1])
								|| !_variables[(string)a.Args[1]].New))	// si pas déjà un flag new
							{
								SetVariable((string)a.Args[1], a.Args[2].ToString(),
											_currentLevel);
							}
							break;
						default:
						case FxCode.NoProcess:
						case FxCode.StopScan:
							break;
					}
				}
			} // Lecture XML

			return NoError;
		}

		#endregion
		#region - Processus de traitement ne faisant pas partie de l'API

		/// <summary>
		/// Init variables
		/// </summary>
		private void ResetAnalysis(ref Doc fromThis)
		{
			// Resets the level to 0. This is only valid at the start of a top-level call.
			fromThis = _mainDoc;
			_currentLevel = 0;
			_cancel = false;
			_variables = new Amas<Variable>();
			_variables.Add(new Variable("@JOB_NAME", Path.GetFileNameWithoutExtension(DataFilename), 0));
		}

		/// <summary>
		/// Waits while file is locked, avoiding all eroneous bugs.
		/// </summary>
		/// <param name="path">Path.</param>
		/// <param name="timeout">Timeout.</param>
		static void WaitWhileFileLocked(string path, int timeout)
		{
			int time = 0;
			while (time < timeout)
			{
				try
				{
					using (
						FileStream fs = File.Open(
							path,
							FileMode.Open,
							FileAccess.Read,
							FileShare.ReadWrite))
					{
					}
				}
				catch (UnauthorizedAccessException)
				{
				}
				catch (IOException ioex)
				{
					// The low 16 bits of the HRESULT hold the Win32 error. 0x20 is a sharing
					// violation and 0x21 a lock violation. Only these cause a wait.
					int hr = Marshal.GetHRForException(ioex) & ((1 << 16) - 1);
					if (hr == 0x20 || hr == 0x21)
					{
						// The access is locked
						Thread.Sleep(50);
						// The timeout is in milliseconds, checked in 50 ms steps, so 1000 means at
						// most 20 retries. Any other outcome stops waiting at once.
						time += 50;
						continue;
					}
				}
				break;
			}
		}

		/// <summary>
		/// Get XML Encoding from xml header in the fileName
		/// </summary>
		/// <param name="fileName"></param>
		/// <returns></returns>		
		private Encoding GetXmlEncoding(string fileName)
		{
			Match mXmlEncoding = null;
			// Only a declaration with version "1.0", double quotes and single spaces is
			// recognised. Anything else falls back to UTF-8.
			string pattern = @"<\?xml\sversion=""1.0""\sencoding=""(?<encoding>[\w|-]+)""";

			try
			{
				using (FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
				{
					using (StreamReader sr = new StreamReader(fs))
					{
						// The whole file is read just to find the declaration.
						mXmlEncoding = Regex.Match(sr.ReadToEnd(), pattern);
						sr.Close();
					}

					fs.Close();
				}
			}
			catch (Exception e)
			{
				// A read failure is recorded but still returns UTF-8.
				_lastException = e;
				_lastError = ExceptionOccurred;
			}

			if (mXmlEncoding == null || !(mXmlEncoding.Groups["encoding"].Success))
			{
				// use the default xml encoding name http://www.w3.org/TR/2006/REC-xml-20060816 
				return Encoding.UTF8;
			}
			else
			{
				// Create an encdoing from the xml encoding name
				return Encoding.GetEncoding(mXmlEncoding.Groups["encoding"].Value);
			}
		}

		/// <summary>
		/// Get XML Encoding from xml header in the filestream
		/// </summary>
		/// <param name="fs"></param>
		/// <returns></returns>
		private Encoding GetXmlEncoding(Stream fs)
		{
			Match mXmlEncoding = null;
			string pattern = @"<\?xml\sversion=""1.0""\sencoding=""(?<encoding>[\w|-]+)""";

			try
			{
				// The reader is not disposed, so the stream stays open. The caller resets its
				// position afterwards.
				StreamReader rd = new StreamReader(fs);

				mXmlEncoding = Regex.Match(rd.ReadToEnd(), pattern);
			}
			catch (Exception e)
			{
				_lastException = e;
				_lastError = ExceptionOccurred;
			}

			if (mXmlEncoding == null || !(mXmlEncoding.Groups["encoding"].Success))
			{
				// use the default xml encoding name http://www.w3.org/TR/2006/REC-xml-20060816 
				return Encoding.UTF8;
			}
			else
			{
				// Create an encdoing from the xml encoding name
				return Encoding.GetEncoding(mXmlEncoding.Groups["encoding"].Value);
			}
		}

		/// <summary>
		/// Set the data to analyze (raw)
		/// </summary>
		/// <param name="filename"></param>
		/// <returns></returns>
		public bool SetData(string filename)
		{
			// Max and validity are cleared first, so any failure below leaves the miner with no
			// data.
			_mainDoc.Max = 0;
			MapIsValid = false;
			if (!string.IsNullOrEmpty(filename))
			{
				WaitWhileFileLocked(filename, 1000);
			}

			try
			{
				_mainDoc.Ref = null;
				DataFilename = string.Empty;
				// An empty name clears the data and still returns true.
				if (filename.Length == 0)
				{
					// no file name, exit
					return true;
				}

				if (MapType == MapTypes.Xml)
				{
					//get xml encoding
					var encoding = GetXmlEncoding(filename);

					var xmldoc = new XmlDocument();
					using (var fs = new FileStream(filename, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
					{
						//use a streamreader because a stream has no encoding
						using (var rd = new StreamReader(fs, encoding))
						{
							using (var ms = new MemoryStream())
							{
								string _xml_Data;

								// Namespace prefixes are stripped from tags, e.g. "<ns:item"
								// becomes " <item" and "</ns:item>" becomes "</item>", so XPath
								// can use plain names.
								_xml_Data = Regex.Replace(rd.ReadToEnd(), @"\<([\w]+):([\w]+)\b", " <$2",
														  RegexOptions.Multiline);
								_xml_Data = Regex.Replace(_xml_Data, @"\</([\w]+):([\w]+)\>", @"</$2>",
														  RegexOptions.Multiline);

								//check for matching root element strip off any bad leading/trailing chars
								if (!_xml_Data.StartsWith("<") || !_xml_Data.EndsWith(">"))
								{
									// Text before the first '<' and after the last '>' is cut off
									// so the document loads. A text with no '<' or no '>' makes
									// Substring throw, which is caught below.
									var pos1 = _xml_Data.IndexOf("<", 0, StringComparison.OrdinalIgnoreCase);
									var pos2 = _xml_Data.LastIndexOf(">", StringComparison.OrdinalIgnoreCase);

									_xml_Data = _xml_Data.Substring(pos1, pos2 + 1 - pos1);
								}

								//set a stream writer for creating the memory stream
								//use the same encoding, or some parse will fail because the header should not be writen out
								var wr = new StreamWriter(ms, encoding);
								wr.Write(_xml_Data);
								wr.Flush();

								//reposition stream
								ms.Position = 0;

								//load the memory stream
								using (var xtr = new XmlTextReader(ms)
								                 	{
								                 		Namespaces = true,
								                 		DtdProcessing = DtdProcessing.Ignore
								                 	})
								{
									xmldoc.Load(xtr);
									xtr.Close();
								}
								ms.Close();
							}
							rd.Close();
						}
						fs.Close();
					}

					_mainDoc.XmlNamespaceManager = Miner.GetAllNamespacesFromXmlDoc(xmldoc);
					_mainDoc.Ref = xmldoc.DocumentElement;
					// For XML, Max = 1 only signals a loaded document; it is not a length.
					_mainDoc.Max = 1;
				}
				else if (SetBinary(InternalReadAllBytes(filename)))
				{
					// Max is the last character index of the decoded text.
					_mainDoc.Max = SData.Length - 1;
				}

				if (_mainDoc.Max == 0)
				{
					_lastError = BadFile;
				}
				else
				{
					// Validity
					DataFilename = _mainMap.WorkFile = filename;
					MapIsValid = true;
				}
			}
			catch (Exception e)
			{
				_lastException = e;
				_lastError = ExceptionOccurred;
			}
			return MapIsValid;
		}


		/// <summary>
		/// Set the data stream to analyze (binary)
		/// </summary>
		/// <param name="fs"></param>
		/// <returns></returns>
		public bool SetData(Stream fs)
		{
			_mainDoc.Max = 0;
			MapIsValid = false;

			try
			{
				_mainDoc.Ref = null;
				DataFilename = string.Empty;
				if (fs == null)
				{
					return false;
				}

				fs.Position = 0;

				if (MapType == MapTypes.Xml)
				{
					//get xml encoding
					var encoding = GetXmlEncoding(fs);
					fs.Position = 0;

					//create the streamreader to reader the stream because stream does not return encoding
					var rd = new StreamReader(fs, encoding);

					using (var ms = new MemoryStream())
					{
						// use memory stream instead of string to avoid limit
						string _xml_Data;

						// Unlike the file version, no leading space is added before the bare tag
						// name.
						_xml_Data = Regex.Replace(rd.ReadToEnd(), @"\<([\w]+):([\w]+)\b", @"<$2",
												  RegexOptions.Multiline);
						_xml_Data = Regex.Replace(_xml_Data, @"\</([\w]+):([\w]+)\>", "</$2>",
												  RegexOptions.Multiline);

						//check for matching root element strip of any bad leading/trailing chars
						if (!_xml_Data.StartsWith("<") || !_xml_Data.EndsWith(">"))
						{
							var pos1 = _xml_Data.IndexOf("<", 0, StringComparison.OrdinalIgnoreCase);
							var pos2 = _xml_Data.LastIndexOf(">", StringComparison.OrdinalIgnoreCase);

							_xml_Data = _xml_Data.Substring(pos1, pos2 + 1 - pos1);
						}

						//set a stream writer, using the saem encoding
						StreamWriter wr = new StreamWriter(ms, encoding);
						wr.Write(_xml_Data);
						wr.Flush();

						//reposition memory stream
						ms.Position = 0;

						// This path loads without namespace processing and without a namespace
						// manager, unlike the file path.
						using (var xtr = new XmlTextReader(ms) { Namespaces = false, XmlResolver = null })
						{
							//now create the xmldocument using texreader ignors namespaces by default  
							var xmldoc = new XmlDocument();

							xmldoc.Load(xtr);

							_mainDoc.Ref = xmldoc.DocumentElement;
						}
					}
					
					//signal a non empty document
					_mainDoc.Max = 1;
				}

				else if (SetBinary(InternalReadAllBytes(fs)))
				{
					_mainDoc.Max = SData.Length - 1;
				}

				if (_mainDoc.Max == 0)
				{
					// 4 is the value of BadFile.
					_lastError = 4;
				}
				else
				{
					// Externally sourced. No file name
					DataFilename = _mainMap.WorkFile = fs.ToString();
					// Validity
					MapIsValid = true;
				}
			}
			catch (Exception e)
			{
				_lastException = e;
				_lastError = ExceptionOccurred;
			}


			return MapIsValid;
		}

		/// <summary>
		/// Assigner aucune data
		/// </summary>
		public void NoData()
		{
			// Avec un seul caractère, utilisé si seule la numérotation est requise
			SData = "?";
			LData = new List<string> { SData };
			NData = 0;
			DataFilename = _mainMap.WorkFile = "-";
			_mainDoc.Max = 0;
			_mainDoc.Ref = null;

			if (MapType == MapTypes.Xml)
			{
				var xmldoc = new XmlDocument();
				// An empty root gives XML maps a node to start from.
				xmldoc.LoadXml("<?xml version='1.0' encoding='UTF-16' ?><root />");
				_mainDoc.Ref = xmldoc.DocumentElement;
			}

			MapIsValid = true;
		}

		/// <summary>
		/// Transférer le buffer en liste de chaînes pour usage ultérieur
		/// </summary>
		/// <param name="buffer"></param>
		/// <returns></returns>
		public bool SetBuffer(string buffer)
		{
			var retErr = false;

			try
			{
				DataFilename = string.Empty;
				MapIsValid = false;
				_mainDoc.Max = 0;

				// The buffer is encoded as UTF-8 before decoding.
				if (buffer.Length > 0 && SetBinary(Encoding.UTF8.GetBytes(buffer)))
				{
					_mainMap.WorkFile = string.Empty;
					// Last position for the CPU
					// Must be -1 if data does exist
					if ((_mainDoc.Max = SData.Length - 1) <= 0) goto fin;

					// Validity
					MapIsValid = retErr = true;
					goto exit;
				}
			}
			catch (Exception e)
			{
				// cause of the exception
				_lastException = e;
			}
			// Both failure paths and exceptions end here with BadFile and return false.
			fin:
			_lastError = BadFile;

			exit:
			return retErr;
		}

		/// <summary>
		/// Elabore le texte à partir du tableau
		/// </summary>
		/// <param name="b">Le buffer d'entrée</param>
		/// <param name="taster">indicateur de volume à analyser</param>
		/// <returns>Le buffer avec d'éventuelles conversions</returns>
		private static string AutoDetectTextEncoding(byte[] b, int taster = 2048)
		{
			if (b.Length >= 4 && b[0] == 0x00 && b[1] == 0x00 && b[2] == 0xfe && b[3] == 0xff)
				// UTF-32BE BOM
				return Encoding.GetEncoding("utf-32BE").GetString(b, 4, b.Length - 4);

			// UTF-32LE must be tested before UTF-16LE because both start with FF FE.
			if (b.Length >= 4 && b[0] == 0xff && b[1] == 0xfe && b[2] == 0x00 && b[3] == 0x00)
				// UTF-32LE BOM
				return Encoding.UTF32.GetString(b, 4, b.Length - 4);

			if (b.Length >= 2 && b[0] == 0xfe && b[1] == 0xff)
				// UTF-16BE BOM
				return Encoding.BigEndianUnicode.GetString(b, 2, b.Length - 2);

			if (b.Length >= 2 && b[0] == 0xff && b[1] == 0xfe)
				// UTF-16LE BOM
				return Encoding.Unicode.GetString(b, 2, b.Length - 2);

			if (b.Length >= 3 && b[0] == 0xef && b[1] == 0xbb && b[2] == 0xbf)
				// UTF-8 BOM
				return Encoding.UTF8.GetString(b, 3, b.Length - 3);

			// The UTF-7 test uses only three bytes and drops them, including the first encoded
			// character.
			if (b.Length >= 3 && b[0] == 0x2b && b[1] == 0x2f && b[2] == 0x76)
				// UTF-7
				return Encoding.UTF7.GetString(b, 3, b.Length - 3);

			// Pas de BOM dans le buffer

			if (taster == 0 || taster > b.Length)
				// Taster est soit nul soit plus grand que le buffer qu'on a reçu
				taster = b.Length;

			int i = 0;
			bool utf8 = false;

			// The scan stops 4 bytes short so b[i + 3] stays in range. The last bytes are never
			// checked.
			while (i < taster - 4) // occupe les 4 derniers bytes de taster
			{
				if (b[i] <= 0x7F) { i += 1; continue; }     // rien à faire
				if (b[i] >= 0xC2 && b[i] <= 0xDF && b[i + 1] >= 0x80 && b[i + 1] < 0xC0)
				{
					i += 2;
					utf8 = true; continue;
				}
				if (b[i] >= 0xE0 && b[i] <= 0xEF && b[i + 1] >= 0x80 && b[i + 1] < 0xC0 &&
					b[i + 2] >= 0x80 && b[i + 2] < 0xC0)
				{
					i += 3;
					utf8 = true; continue;
				}
				if (b[i] >= 0xF0 && b[i] <= 0xF4 && b[i + 1] >= 0x80 && b[i + 1] < 0xC0 &&
					b[i + 2] >= 0x80 && b[i + 2] < 0xC0 && b[i + 3] >= 0x80 && b[i + 3] < 0xC0)
				{
					i += 4;
					utf8 = true; continue;
				}
				// One invalid sequence cancels UTF-8 even after valid ones. Pure ASCII also leaves
				// utf8 false.
				utf8 = false; break;
			}

			if (utf8)
				return Encoding.UTF8.GetString(b);

			// Analyse > ASCII = UTF-16 - NULL Chars
			int nulls = 0;
			for (i = 0; i < taster; i += 2)
			{
				if (b[i] == 0x00) nulls++;
			}

			// More than 10% zero bytes at even offsets is taken as UTF-16 BE. Example: 11 zeros in
			// a 100-byte taster gives 0.11.
			if ((1.0 * nulls) / taster > 0.1)
				return Encoding.BigEndianUnicode.GetString(b);		// UTF-16 BE

			nulls = 0;
			for (i = 1; i < taster; i += 2)
			{
				if (b[i] == 0x00) nulls++;
			}

			// More than 10% zero bytes at odd offsets is taken as UTF-16 LE. Otherwise the system
			// ANSI code page is used.
			if ((1.0 * nulls) / taster > 0.1)
				return Encoding.Unicode.GetString(b);				// UTF-16

			// read CodePage : UTF8 does not support big chars filesize > 1.000.000
			return Encoding.Default.GetString(b);
		}

		/// <summary>
		/// Assigner un tableau de bytes en faisant toutes conversions éventuelles
		/// </summary>
		/// <param name="buffer">la suite d'octets</param>
		/// <returns>Le buffer avec d'éventuelles conversions</returns>
		public bool SetBinary(byte[] buffer)
		{
			LData = new List<string>();

			// The three filtrations looked up by name must exist in the map.
			Filtration fi = _mainMap.Filtrations["SpecialEncoding"];
			if (fi.Active)
			{
				// For filtation, we need pair number of bytes for the entire buffer
				if ((buffer.Length % 2) != 0)
				{
					// Create a new buffer with a new last 0-filled element
					var b = new byte[buffer.Length + 1];

					// Copy old buffer content in it
					Array.Copy(buffer, b, buffer.Length);

					// Fill last byte with 0
					b[b.Length - 1] = 0;

					// And create intermediate string
					SData = Encoding.Unicode.GetString(b);
				}
				else
				{
					// Even buffer, do smooth command
					SData = Encoding.Unicode.GetString(buffer);
				}
				// The filter gets both the decoded text and the raw bytes.
				fi.Convert(ref _sData, buffer);
			}
			else if (_mainMap.Filtrations["OEMtoAnsi"].Active)
			{
				// On/Off IBM-PC en <=> ANSI
				SData = Encoding.GetEncoding(CultureInfo.CurrentCulture.TextInfo.OEMCodePage).GetString(buffer);
			}
			else
			{
				// The full buffer is used as the sample for detection.
				SData = AutoDetectTextEncoding(buffer, buffer.Length);
			}

			fi = _mainMap.Filtrations["StringToString"];
			if (fi.Active)
				fi.Convert(ref _sData, null);		// Conversion de string à string

			fi = _mainMap.Filtrations["XMLtoText"];
			if (fi.Active)
				fi.Convert(ref _sData, null);		// Conversion lineMode XML -> Text

			// Fewer than 2 characters is treated as no data.
			if (SData.Length < 2) return false;

			// réductions d'arrachages de lignes
			var effchar = WrapChar;
			var maxwidth = WrapWidth;

			if (maxwidth < 1)    		// default
				maxwidth = 80;

			// Lines keep their separator. Example: "a\nb\n" gives ["a\n", "b\n"]; "a\nb" gives
			// ["a\n", "b"]. So joining them back rebuilds the text.
			if (effchar.Length > 0)
			{
				// Avec ou sans conservation de fin de ligne explicite
				LData.AddRange(SData.Split(new[] { effchar },
												 StringSplitOptions.None));

				var k = LData.Count;
				if (k > 0)
				{
					if (LData.Last().Length == 0) // il y avait un final wrapchar
					{
						LData.RemoveAt(k - 1);
						for (int x = 0; x < LData.Count; x++)
						{
							LData[x] = LData[x] + effchar;
						}
					}
					else // le dernier n'avait pas de wrapchar en fin
					{
						for (int x = 0; x < LData.Count - 1; x++)
						{
							LData[x] = LData[x] + effchar;
						}
					}
				}
			}
			else
			{
				// wrap artificielle
				int i = 0;
				while (i < SData.Length)
				{
					// Without a wrap character the text is cut into fixed widths. Example: 170
					// characters at width 80 give 80, 80 and 10.
					LData.Add(SData.Substring(i, SData.Length - i >= maxwidth
													  ? maxwidth
													  : SData.Length - i));
					i += maxwidth;
				}
			}

			// Conversions LineMode activées de lignes en lignes dans LData
			foreach (Filtration f in _mainMap.Filtrations.Objects)
			{
				if (!f.Active)
					continue;           // Pas de booléen actif pour faire une conversion globale
				if (!f.LineMode)
					continue;           // Conversions qui ne concernent pas les lignes

				// Each line-mode filter runs over every line, in the order of the filtration list.
				for (int k = 0; k < LData.Count; k++)
				{
					string li = LData[k];
					LData[k] = f.Convert(ref li, null);  // Faire la conversion avec les principaux filtres
				}
			}

			// SData is rebuilt from the filtered lines so character offsets match LData.
			SData = string.Join(string.Empty, LData.ToArray());

			// Taille totale de SData
			return (NData = SData.Length) > 0;
		}

		/// <summary>
		/// Charger un appariement depuis un fichier
		/// </summary>
		/// <param name="name">Nom du fichier</param>
		public void SetMap(string name)
		{
			if (!File.Exists(name))
			{
				_lastError = FileNotFound;
				return;
			}

			// Clear prev error code
			_lastError = NoError;

			FileStream fs;
			BinaryReader sr;				// Flux pour sérialisation
			byte bv;						// byte de version checking

			try
			{
				// MapFilename is set before the open succeeds, so a failed open still changes it.
				fs = File.OpenRead(MapFilename = name);
			}
			catch (Exception e)
			{
				_lastError = CanNotOpen;
				_lastException = e;
				return;
			}

			sr = new BinaryReader(fs);
			bv = 0;
			try
			{
				// An empty file leaves bv at 0, which is reported as BadVersion.
				bv = sr.ReadByte();        	// lecture du byte en tête du reader       
			}
			catch (Exception e)
			{
				_lastException = e;
			}

			// The first byte must equal ClassVersion, as written by SaveAs.
			if (bv == ClassVersion)			// vérification de l'octet de version
			{
				try
				{
					_mainMap.DeSerialize(sr);
					_mainDoc.DeSerialize(sr);

					// Could be called direct after a file assigment without log operation...
					var ff = MainMap.RequestedFeatures & ~Features;
					// A negative error holds the feature bits the map needs but the login did not
					// grant. The map stays loaded.
					if (ff != 0) _lastError = -ff;

					// Modify QUANEREL path if relative
					if (CurrentTargets.HasKey("QUANEREL"))
					{
						string doc = CurrentTargets.Find("QUANEREL", null).Document;
						if (!string.IsNullOrEmpty(doc) && doc.StartsWith(".\\"))
						{
							// A document path starting with ".\" is resolved against the folder of
							// the map file.
							doc = Path.Combine(Path.GetDirectoryName(MapFilename), doc.Substring(2));
							CurrentTargets.Find("QUANEREL", null).Document = doc;
						}
					}
				}
				catch (Exception e)
				{
					_lastError = BadFile;
					_lastException = e;
				}
			}
			else _lastError = BadVersion;

			sr.Close();
			fs.Close();
		}

		/// <summary>
		/// Sauvegarde de l'appariement courant sous un nouveau nom
		/// </summary>
		/// <param name="name">le nouveau nom de l'appariement</param>
		/// <returns>true si sauvegarde effective</returns>
		public bool SaveAs(string name)
		{
			// Clear prev error code
			_lastError = NoError;

			if (name.Length > 0)      // nouveau nom
			{
				// The ".map" extension is added when missing. The check ignores case.
				if (!name.ToUpper().EndsWith(".MAP")) name += ".map";
				MapFilename = name;
			}
			else if (MapFilename.Length == 0) // pas de nom, pas de fichier
			{
				_lastError = FileNotFound;
				return false;
			}
			else
			{                     // on écrase le fichier existant
				name = MapFilename;
			}

			// Delete file if it exists
			if (File.Exists(name))
				File.Delete(name);

			FileStream fs;
			BinaryWriter sw;				// Flux pour sérialisation

			try
			{
				fs = File.OpenWrite(name);
			}
			catch (Exception e)
			{
				_lastError = CanNotOpen;
				_lastException = e;
				return false;
			}
			sw = new BinaryWriter(fs);

			try
			{
				// The version byte comes first. SetMap rejects files whose first byte differs.
				sw.Write(ClassVersion);		// le byte n°0 = version de formattage pour Miner.se_dde

				// Les objets sont reversés un par un
				_mainMap.Serialize(sw);
				_mainDoc.Serialize(sw);
			}
			catch (Exception e)
			{
				_lastError = BadFile;
				_lastException = e;
			}
			sw.Close();
			fs.Close();

			return (_lastError == NoError);
		}

		public string[] GetDataLines()
		{
			return LData.ToArray();   // Hairy...
		}

		/// <summary>
		/// Fonction d'affichage sous forme de chaîne des données de l'analyse.
		/// </summary>
		/// <returns>Les données actuelles</returns>
		public string GetDataChars(int from, int to)
		{
			return Core.GetDataChars(SData, NData, from, to);
		}

		/// <summary>
		/// Reload variables from doc in case of recreation
		/// </summary>
		public void ReloadVariables()
		{
			// from doc to variables
			_variables = new Amas<Variable>();
			foreach (string s in (_mainDoc.FieldsNames))
			{
				// Variables are rebuilt from the document field names, at level 1 and without
				// values.
				_variables.Add(new Variable(s, 1));
			}
		}

		/// <summary>
		///   <para>Is dynamic zone referenced included in the area</para>
		/// </summary>
		/// <param name="b">Block to analyze.</param>
		/// <param name="deb">Start</param>
		/// <param name="fin">End</param>
		/// <returns>Res</returns>
		public bool AreaContainsSub(Block b, int deb, int fin)
		{
			// Does the passed area contain a subzone ?
			// For example in <task />
			// There is one zone for task name and one zone for beginning codes of all tasks ....**code**...
			// ==> task 1 contains one variable called **code**, and placing in all other tasks is stopped
			return b.Zones.Objects.Where(z => !z.Direct).Any(z => z.Start.Value <= fin && z.End.Value >= deb);
		}

		/// <summary>
		///   <para>Get Action part found for this step.</para>
		/// </summary>
		/// <param name="name">Miner variable name</param>
		/// <returns>yes or no</returns>
		public bool ActionFound(string name)
		{
			// An unknown action name returns false.
			return _actionsfound.Find(name, false);
		}

		/// <summary>
		///   <para>Get Miner resume.</para>
		/// </summary>
		/// <returns>Resume as text.</returns>
		public string Summary()
		{
			var str = new StringBuilder();
			str.Append(Properties.Resources.MapDefinitionText).Append(Environment.NewLine).Append(Environment.NewLine);
			str.Append(_mainMap.Summary());
			str.Append(Properties.Resources.StructureText).Append(Environment.NewLine).Append(Environment.NewLine);
			str.Append(_mainDoc.Summary(1));
			return str.ToString();
		}

		/// <summary>
		///   <para>Get Miner resume in XML Miner format.</para>
		/// </summary>
		/// <remarks>Returned as string to avoid a cross reference with linked software.</remarks>
		/// <returns>XML Resume.</returns>
		public string SummaryXml()
		{
			var str = new StringBuilder();
			str.Append("<?xml version='1.0' encoding='utf-16'?>").Append(Environment.NewLine);
			str.Append("<Map title='").Append(Properties.Resources.MapDefinitionText).Append("' language='").
				Append(CountryCode).Append("'>").Append(Environment.NewLine);
			str.Append(_mainMap.SummaryXml());
			str.Append("<Structure title='").Append(Properties.Resources.StructureText).Append("'>").Append(
				Environment.NewLine);
			str.Append(_mainDoc.SummaryXml());
			str.Append("</Structure>").Append(Environment.NewLine).Append("</Map>");
			return str.ToString();
		}

		/// <summary>
		///   <para>Set the variable to the passed value, displayed to user, current level.</para>
		/// </summary>
		/// <param name="nom">The name as used after alias substitution.</param>
		/// <param name="valeur">The value.</param>
		/// <param name="level">The level.</param>
		public void SetVariable(string nom, string valeur, int level)
		{
			// The name is replaced by its alias when one exists. Adding replaces any earlier value
			// under the same key.
			_variables.Add(new Variable(_mainMap.Aliases.Find(nom, nom), valeur, level));
		}

		/// <summary>
		///   <para>Clears the variables.</para>
		/// </summary>
		public void ClearVariables()
		{
			// keep only the default values
			var defaults = new Dictionary<String, String>();
			// Only @DEFAULT_ variables survive. They are re-added with the default constructor
			// arguments, without their level or flags.
			for (int j = 0; j < Variables.Count; j++)
			{
				// Remember default variables
				if (Variables.Keys[j].StartsWith("@DEFAULT_"))
					defaults.Add(Variables.Keys[j], Variables.Objects[j].Value);
			}
			Variables.Clear();
			foreach (var kp in defaults)
			{
				Variables.Add(new Variable(kp.Key, kp.Value));
			}
		}

		/// <summary>
		///   <para>Reset all.</para>
		/// </summary>
		private void ResetVariables()
		{
			ClearVariables();
			// @JOB_NAME is the data file name without extension, at level 0.
			Variables.Add(new Variable("@JOB_NAME", Path.GetFileNameWithoutExtension(DataFilename), 0));
		}

		/// <summary>
		///   <para>Internal buffer from file or buffer stream.</para>
		/// </summary>
		/// <param name="fs">File.</param>
		/// <returns>Buffer content</returns>
		private byte[] InternalReadAllBytes(Stream fs)
		{
			// read from current position
			var offset = 0;
			var length = fs.Length;
			// Files of 2 GB or more are refused because the array is indexed by int.
			if (length > 0x7fffffff)
			{
				throw new IOException("IO.IO_FileTooLong2GB");
			}

			var count = (int) length;
			var bytes = new byte[count];
			while (count > 0)
			{
				int bytesRead = fs.Read(bytes, offset, count);
				// A read returning 0 before the expected length is an error, not a short file.
				if (bytesRead == 0)
				{
					throw new IOException("EndOfFile");
				}

				offset += bytesRead;
				count -= bytesRead;
			}

			return bytes;
		}

		/// <summary>
		///   <para>Read file or buffer stream.</para>
		/// </summary>
		/// <param name="path">The full path or stream.</param>
		/// <returns>Full content.</returns>
		private byte[] InternalReadAllBytes(string path)
		{
			using (var stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
			{
				return InternalReadAllBytes(stream);
			}
		}

		/// <summary>
		///   <para>Get namespaces manager from XML doc</para>
		/// </summary>
		/// <param name="xmlDoc">Input XML.</param>
		/// <returns>Resume.</returns>
		public static XmlNamespaceManager GetAllNamespacesFromXmlDoc(XmlDocument xmlDoc)
		{
			var ns = new XmlNamespaceManager(xmlDoc.NameTable);
			var nav = xmlDoc.CreateNavigator();
			while (nav.MoveToFollowing(XPathNodeType.Element))
			{
				var dict = nav.GetNamespacesInScope(XmlNamespaceScope.Local);
				foreach (var item in dict)
				{
					var prefix = item.Key;
					// The default namespace has no prefix, so it is registered as "DEFAULT". XPath
					// must write it as DEFAULT:name.
					if (prefix.Length == 0)
						prefix = "DEFAULT";
					// A prefix bound again further down the document replaces the earlier binding.
					ns.AddNamespace(prefix, item.Value);
				}
			}
			return ns;
		}

		#endregion

		#endregion
	}
}
