/*
 * Reads and validates rows of the FEFactura table through a GeneXus data-store layer, keyed by the
 * three-part key company id, creation date and CFE id. Callers set the key with LoadKey, choose a
 * mode, run Check and read the outcome back through Success and GetMode, all of which share the
 * AnyError flag and the Gx_mode string held in instance fields. Every query goes through
 * pr_default, whose cursor definitions come from facturaelectronica_bc__default. Cursor 0 confirms
 * the company exists in Empresa, cursor 26 tests whether the full key exists, and cursor 27
 * selects every column of one row into one-element buffer arrays that initialize registers. Cursor
 * numbers, buffer order and SELECT column order must stay aligned across both classes.
 */
using System;
using GeneXus.Application;
using GeneXus.Utils;
using GeneXus.Http;
using GeneXus.Data;
using GeneXus.Data.NTier;

namespace GeneXus.Programs
{
	public partial class facturaelectronica_bc : GXHttpHandler, IGxSilentTrn
	{
		/// <summary>
		/// Builds a standalone instance that owns a new GxContext, loads the data stores into it
		/// and applies the theme before initialize runs. The order matters: initialize hands
		/// context to the DataStoreProvider, so context must already be assigned when it is called.
		/// </summary>
		public facturaelectronica_bc( )
		{
			// A fresh context is created here; the other constructor reuses one supplied by the
			// caller instead.
			context = new GxContext( );
			// Only this constructor loads data stores, because the context is new; a context
			// passed to the other constructor is used as it comes.
			DataStoreUtil.LoadDataStores( context);
			context.SetDefaultTheme("Classic");
			// Must come last, after context is set, because it builds pr_default on top of context
			// and sets the default mode to "INS".
			initialize();
		}

		/// <summary>
		/// Reuses a caller's context, so this instance shares that context's connections and
		/// settings; no data stores or theme are loaded here.
		/// </summary>
		public facturaelectronica_bc( IGxContext context )
		{
			// Assigning the field before initialize is required, since initialize passes
			// this.context to the DataStoreProvider.
			this.context = context;
			initialize();
		}

		/// <summary>
		/// Copies a three-part key from an untyped array into the key fields, clears the error flag
		/// and then calls getEqualNoModal. The array must hold at least three elements in order: a
		/// boxed long, a boxed DateTime and a boxed long. A shorter array throws
		/// IndexOutOfRangeException; a null element or a boxed int instead of a long throws on
		/// unboxing, before AnyError is reset.
		/// </summary>
		public void LoadKey( Object[] obj )
		{
			// Element 0 must be a boxed long exactly; for example, an int 5 boxed as object fails
			// the cast even though its value fits.
			A1EmpresaId = (long)(obj[0]);
			// Element 1 is the date part of the key; it is compared by equality in the cursor SQL,
			// so the time portion of this value takes part in the match as stored.
			A2FEFechaAlta = (DateTime)(obj[1]);
			// Element 2 completes the composite key used by cursors 26 and 27.
			A3FECabId = (long)(obj[2]);
			// Cleared before getEqualNoModal so that any error it reports comes from this load and
			// not from an earlier call.
			AnyError = 0;
			getEqualNoModal( ) ;
		}

		/// <summary>
		/// Clears AnyError, then dispatches on Gx_mode to one of the insert, delete or update
		/// checks. Only the exact strings "INS" and "DLT" select the first two branches; any other
		/// value, including an empty string, falls through to the update check. After it returns,
		/// Success reports whether the chosen check left AnyError at 0.
		/// </summary>
		public void Check( )
		{
			// Reset first so that Success reflects only the checks run by this call.
			AnyError = 0;
			// StrCmp returning 0 means the strings match; with the default mode set in initialize,
			// a fresh instance takes this branch.
			if ( StringUtil.StrCmp(Gx_mode, "INS") == 0 )
			{
				insert_Check( ) ;
			}
			else if ( StringUtil.StrCmp(Gx_mode, "DLT") == 0 )
			{
				// Chosen only when Gx_mode is exactly "DLT".
				delete_Check( ) ;
			}
			else
			{
				// Default branch: any mode other than "INS" or "DLT" is treated as an update.
				update_Check( ) ;
			}
		}

		/// <summary>
		/// Returns the current mode string: "INS" right after initialize, otherwise whatever was
		/// last assigned to Gx_mode.
		/// </summary>
		public string GetMode( )
		{
			return Gx_mode ;
		}

		/// <summary>
		/// True only while AnyError is 0; Load0173 is the method shown that sets it to 1, while
		/// LoadKey and Check reset it to 0.
		/// </summary>
		public bool Success( )
		{
			// Any nonzero AnyError counts as failure; the value itself is not inspected further.
			return (AnyError==0) ;
		}

		protected void ZM0173( short GX_JID )
		{
		}

		protected void standaloneModal( )
		{
		}

		/// <summary>
		/// Checks that the company referenced by A1EmpresaId exists by running cursor 0, a
		/// single-column SELECT on Empresa. When the cursor reports status 101, which this code
		/// treats as no row found, it queues a message and sets AnyError to 1. It never resets
		/// AnyError to 0, so an error set earlier survives a successful lookup here.
		/// </summary>
		protected void Load0173( )
		{
			/* Using cursor BC00012 */
			pr_default.execute(0, new Object[] {A1EmpresaId});
			// Status 101 is the only case treated as missing; for example, EmpresaId 7 with no
			// Empresa row yields 101 and the error branch runs.
			if ( (pr_default.getStatus(0) == 101) )
			{
				// Queues the message in the shared message list rather than throwing, so the
				// caller learns of the failure through Success and the list.
				GX_msglist.addItem("No existe 'Empresa'.");
				AnyError = 1;
			}
			// Closes cursor 0 on both paths so the next execute on the same cursor number starts
			// clean.
			pr_default.close(0);
		}

		/// <summary>
		/// Runs the company existence check and marks the record confirmed only when no error is
		/// pending. Because AnyError is not cleared first, an error left by an earlier step also
		/// blocks confirmation here.
		/// </summary>
		protected void CONFIRM_010( )
		{
			Load0173( ) ;
			// Tests the accumulated flag, not just the outcome of Load0173, since Load0173 only
			// ever raises it.
			if ( AnyError == 0 )
			{
				// This method only sets the flag to 1 and never clears it, so a value of 1 from an
				// earlier call stays even if this call fails.
				IsConfirmed = 1;
			}
		}

		/// <summary>
		/// Tests whether a row with the full composite key exists by running cursor 26, which maps
		/// to BC000128. RcdFound73 becomes 1 when the status is anything other than 101 and 0
		/// otherwise. For example, key (5, a date, 12) with a matching row sets 1; changing only
		/// the date to one with no row sets 0.
		/// </summary>
		protected void GetKey0173( )
		{
			/* Using cursor BC000128 */
			pr_default.execute(26, new Object[] {A1EmpresaId, A2FEFechaAlta, A3FECabId});
			// Any status other than 101 counts as found, so this test is the inverse of the one in
			// Load0173.
			if ( (pr_default.getStatus(26) != 101) )
			{
				RcdFound73 = 1;
			}
			else
			{
				RcdFound73 = 0;
			}
			// Closed after reading the status so cursor 26 can be executed again for the next key.
			pr_default.close(26);
		}

		/// <summary>
		/// Resets every non-key attribute to its empty value: strings to "", numbers to 0 and dates
		/// to DateTime.MinValue, and sets each paired n flag to false. The key fields A1EmpresaId,
		/// A2FEFechaAlta and A3FECabId are left as they are, so a key set by LoadKey survives this
		/// reset.
		/// </summary>
		protected void InitializeNonKey0173( )
		{
			// The file-name and file-type attributes for the QR image and PDF are cleared here
			// together with their n flags; the matching _Filetype and _Filename strings are
			// cleared at the end of the method.
			A315FEQRImageName = "";
			n315FEQRImageName = false;
			A422FEPDFType = "";
			n422FEPDFType = false;
			A316FEQRImageType = "";
			n316FEQRImageType = false;
			A421FEPDFName = "";
			n421FEPDFName = false;
			// Numeric foreign-style ids default to 0, the same zero value a long field has before
			// any assignment.
			A157SobreId = 0;
			n157SobreId = false;
			A236SobreEEId = 0;
			n236SobreEEId = false;
			A4FEIDDocTipoCFE = 0;
			n4FEIDDocTipoCFE = false;
			A5FEIDDocSerie = "";
			n5FEIDDocSerie = false;
			A6FEIDDocNro = 0;
			n6FEIDDocNro = false;
			// Dates use DateTime.MinValue as their empty value, the same value initialize seeds
			// into the date buffers.
			A7FEIDDocFchEmis = DateTime.MinValue;
			n7FEIDDocFchEmis = false;
			A8FEIDDocTipoTraslado = 0;
			n8FEIDDocTipoTraslado = false;
			A9FEIDDocPeriodoDesde = DateTime.MinValue;
			n9FEIDDocPeriodoDesde = false;
			A10FEIDDocPeriodoHasta = DateTime.MinValue;
			n10FEIDDocPeriodoHasta = false;
			A11FEIDDocMntBruto = 0;
			n11FEIDDocMntBruto = false;
			A12FEIDDocFmaPago = 0;
			n12FEIDDocFmaPago = false;
			A13FEIDDocFchVenc = DateTime.MinValue;
			n13FEIDDocFchVenc = false;
			A311FEIDDocClauVenta = "";
			n311FEIDDocClauVenta = false;
			A312FEIDDocModVenta = 0;
			n312FEIDDocModVenta = false;
			A313FEIDDocViaTransp = 0;
			n313FEIDDocViaTransp = false;
			A435FEIDDocInfoAdicionalDoc = "";
			n435FEIDDocInfoAdicionalDoc = false;
			// Fields of the FEEMI group are reset in the same order as they appear in the BC000129
			// column list.
			A14FEEMIRUCEmisor = 0;
			n14FEEMIRUCEmisor = false;
			A15FEEMIRznSoc = "";
			n15FEEMIRznSoc = false;
			A16FEEMINomComercial = "";
			n16FEEMINomComercial = false;
			A17FEEMIGiroEmis = "";
			n17FEEMIGiroEmis = false;
			A19FEEMICorreoEmisor = "";
			n19FEEMICorreoEmisor = false;
			A20FEEMIEmiSucursal = "";
			n20FEEMIEmiSucursal = false;
			A21FEEMICdgDGISucur = 0;
			n21FEEMICdgDGISucur = false;
			A22FEEMIDomFiscal = "";
			n22FEEMIDomFiscal = false;
			A23FEEMICiudad = "";
			n23FEEMICiudad = false;
			A24FEEMIDepartamento = "";
			n24FEEMIDepartamento = false;
			A436FEEMIInfoAdicionalEmisor = "";
			n436FEEMIInfoAdicionalEmisor = false;
			// FEREC fields follow, mixing short, int and string types; each gets the zero or empty
			// value of its own type.
			A25FERECTipoDocRecep = 0;
			n25FERECTipoDocRecep = false;
			A26FERECCodPaisRecep = "";
			n26FERECCodPaisRecep = false;
			A27FERECDocRecep = "";
			n27FERECDocRecep = false;
			A28FERECRznSocRecep = "";
			n28FERECRznSocRecep = false;
			A29FERECDirRecep = "";
			n29FERECDirRecep = false;
			A30FERECCiudadRecep = "";
			n30FERECCiudadRecep = false;
			A31FERECDeptoRecep = "";
			n31FERECDeptoRecep = false;
			A296FERECPaisRecep = "";
			n296FERECPaisRecep = false;
			A32FERECCP = 0;
			n32FERECCP = false;
			A33FERECInfoAdicional = "";
			n33FERECInfoAdicional = false;
			A297FERECLugarDestEnt = "";
			n297FERECLugarDestEnt = false;
			A298FERECCompraId = "";
			n298FERECCompraId = false;
			// Decimal totals are reset to 0; the n flags beside them are cleared independently of
			// the value.
			A34FETOTTpoMoneda = "";
			n34FETOTTpoMoneda = false;
			A35FETOTTpoCambio = 0;
			n35FETOTTpoCambio = false;
			A36FETOTMntNoGrv = 0;
			n36FETOTMntNoGrv = false;
			A37FETOTMntExpoyAsim = 0;
			n37FETOTMntExpoyAsim = false;
			A38FETOTMntImpuestoPerc = 0;
			n38FETOTMntImpuestoPerc = false;
			A39FETOTMntIVaenSusp = 0;
			n39FETOTMntIVaenSusp = false;
			A40FETOTMntNetoIvaTasaMin = 0;
			n40FETOTMntNetoIvaTasaMin = false;
			A41FETOTMntNetoIVATasaBasica = 0;
			n41FETOTMntNetoIVATasaBasica = false;
			A42FETOTMntNetoIVAOtra = 0;
			n42FETOTMntNetoIVAOtra = false;
			A43FETOTIVATasaMin = 0;
			n43FETOTIVATasaMin = false;
			A44FETOTIVATasaBasica = 0;
			n44FETOTIVATasaBasica = false;
			A45FETOTMntIVATasaMin = 0;
			n45FETOTMntIVATasaMin = false;
			A46FETOTMntIVATasaBasica = 0;
			n46FETOTMntIVATasaBasica = false;
			A47FETOTMntIVAOtra = 0;
			n47FETOTMntIVAOtra = false;
			A48FETOTMntTotal = 0;
			n48FETOTMntTotal = false;
			A49FETOTMntTotRetenido = 0;
			n49FETOTMntTotRetenido = false;
			A433FETOTMntTotCredFisc = 0;
			n433FETOTMntTotCredFisc = false;
			A50FETOTCantLinDet = 0;
			n50FETOTCantLinDet = false;
			A54FETOTMontoNF = 0;
			n54FETOTMontoNF = false;
			A55FETOTMntPagar = 0;
			n55FETOTMntPagar = false;
			// Status and timestamp fields of the FECab group: the timestamp goes to
			// DateTime.MinValue and the short flags to 0.
			A102FECabTmstFirma = DateTime.MinValue;
			n102FECabTmstFirma = false;
			A103FECabEstadoFactura = "";
			n103FECabEstadoFactura = false;
			A224FECabAptaResumen = 0;
			n224FECabAptaResumen = false;
			A104FECabFechaResumen = DateTime.MinValue;
			n104FECabFechaResumen = false;
			A225FECabSuperaTope = 0;
			n225FECabSuperaTope = false;
			// FECAE range numbers are longs and reset to 0, with their dates to DateTime.MinValue.
			A105FECAEDnro = 0;
			n105FECAEDnro = false;
			A106FECAEHnro = 0;
			n106FECAEHnro = false;
			A107FECAENA = 0;
			n107FECAENA = false;
			A108FECAEFA = DateTime.MinValue;
			n108FECAEFA = false;
			A109FECAEFVD = DateTime.MinValue;
			n109FECAEFVD = false;
			A403FECFRucEmisor = 0;
			n403FECFRucEmisor = false;
			A404FECFTipoDocMdte = 0;
			n404FECFTipoDocMdte = false;
			A405FECFPais = "";
			n405FECFPais = false;
			A406FECFDocMdte = "";
			n406FECFDocMdte = false;
			A407FECFNombreMdte = "";
			n407FECFNombreMdte = false;
			// Text attributes such as the error and XML fields are reset to "" like the shorter
			// strings; no length limits apply at this point.
			A154FEError = "";
			n154FEError = false;
			A156FEXMLFirmadoSinSobre = "";
			n156FEXMLFirmadoSinSobre = false;
			A209FEXMLFirmadoSinSobreAdenda = "";
			n209FEXMLFirmadoSinSobreAdenda = false;
			A340FENroOrdId = 0;
			n340FENroOrdId = false;
			A341FENroOrdIdEE = 0;
			n341FENroOrdIdEE = false;
			A179FEAdenda = "";
			n179FEAdenda = false;
			A180FECorreoReceptor = "";
			n180FECorreoReceptor = false;
			A231FEHash = "";
			n231FEHash = false;
			A259FEQRLink = "";
			n259FEQRLink = false;
			A232FEEstadoEntreEmpresas = "";
			n232FEEstadoEntreEmpresas = false;
			A310FEFacturaEsExterna = 0;
			n310FEFacturaEsExterna = false;
			A426FECorreoReceptorPDF = "";
			n426FECorreoReceptorPDF = false;
			A427FECorreoReceptorPDFEnviado = 0;
			n427FECorreoReceptorPDFEnviado = false;
			A428FECorreoReceptorMailMensajeID = 0;
			n428FECorreoReceptorMailMensajeID = false;
			A321FEFacturaIdUnico = "";
			n321FEFacturaIdUnico = false;
			A324FEFacturaSincronizada = 0;
			n324FEFacturaSincronizada = false;
			A493FEFacturaSincornizadaInstalaci = 0;
			n493FEFacturaSincornizadaInstalaci = false;
			A344FEFinInterfase = 0;
			n344FEFinInterfase = false;
			A378FEIDUnico = "";
			n378FEIDUnico = false;
			A384FERespuestaConfirmada = 0;
			n384FERespuestaConfirmada = false;
			A494FECompSolucionado = 0;
			n494FECompSolucionado = false;
			A495FEIDDocOriginalTipoCFE = 0;
			n495FEIDDocOriginalTipoCFE = false;
			A496FEIDDocOriginalSerie = "";
			n496FEIDDocOriginalSerie = false;
			A497FEIDDocOriginalNro = 0;
			n497FEIDDocOriginalNro = false;
			// The QR image and PDF content fields are strings here and are reset to "" with their
			// n flags.
			A314FEQRImage = "";
			n314FEQRImage = false;
			A420FEPDF = "";
			n420FEPDF = false;
			// These four companion strings have no n flag, so only their values are cleared.
			A314FEQRImage_Filetype = "";
			A314FEQRImage_Filename = "";
			A420FEPDF_Filetype = "";
			A420FEPDF_Filename = "";
		}

		/// <summary>
		/// Sets the default mode and builds the data layer: every cursor output buffer is allocated
		/// as a one-element array, then all are handed to a new DataStoreProvider together with the
		/// cursor definitions from facturaelectronica_bc__default. Runs from both constructors
		/// after context is set, and must run before any Load, GetKey or LoadKey call, since those
		/// use pr_default.
		/// </summary>
		protected void initialize( )
		{
			// Starting in "INS" means Check runs the insert check until a caller changes the mode.
			Gx_mode = "INS";
			// One-element buffer that cursor 0 writes its single column into; the provider fills
			// index 0 with the fetched row.
			BC00012_A1EmpresaId = new long[1] ;
			// Three buffers for cursor 26, matching its three selected columns in order:
			// EmpresaId, the date aliased FEFechaAlta and the id aliased FECabId.
			BC000128_A1EmpresaId = new long[1] ;
			// Date buffers are seeded with DateTime.MinValue so they never hold an unset value
			// before the first fetch.
			BC000128_A2FEFechaAlta = new DateTime[] {DateTime.MinValue} ;
			BC000128_A3FECabId = new long[1] ;
			// Buffers for cursor 27 begin here; string buffers are seeded with "" rather than left
			// null, and each nullable column has a bool buffer beside it.
			BC000129_A315FEQRImageName = new string[] {""} ;
			BC000129_n315FEQRImageName = new bool[] {false} ;
			BC000129_A422FEPDFType = new string[] {""} ;
			BC000129_n422FEPDFType = new bool[] {false} ;
			BC000129_A316FEQRImageType = new string[] {""} ;
			BC000129_n316FEQRImageType = new bool[] {false} ;
			BC000129_A421FEPDFName = new string[] {""} ;
			BC000129_n421FEPDFName = new bool[] {false} ;
			// Key columns such as EmpresaId, FEFechaAlta and FECabId have no n buffer, matching
			// the key fields that InitializeNonKey0173 leaves alone.
			BC000129_A1EmpresaId = new long[1] ;
			BC000129_A157SobreId = new long[1] ;
			BC000129_n157SobreId = new bool[] {false} ;
			BC000129_A236SobreEEId = new long[1] ;
			BC000129_n236SobreEEId = new bool[] {false} ;
			// The date key buffer sits between SobreEEId and FECabId because that is where
			// FEFechaAlta appears in the BC000129 SELECT list.
			BC000129_A2FEFechaAlta = new DateTime[] {DateTime.MinValue} ;
			BC000129_A3FECabId = new long[1] ;
			BC000129_A4FEIDDocTipoCFE = new short[1] ;
			BC000129_n4FEIDDocTipoCFE = new bool[] {false} ;
			BC000129_A5FEIDDocSerie = new string[] {""} ;
			BC000129_n5FEIDDocSerie = new bool[] {false} ;
			BC000129_A6FEIDDocNro = new int[1] ;
			BC000129_n6FEIDDocNro = new bool[] {false} ;
			BC000129_A7FEIDDocFchEmis = new DateTime[] {DateTime.MinValue} ;
			BC000129_n7FEIDDocFchEmis = new bool[] {false} ;
			BC000129_A8FEIDDocTipoTraslado = new short[1] ;
			BC000129_n8FEIDDocTipoTraslado = new bool[] {false} ;
			BC000129_A9FEIDDocPeriodoDesde = new DateTime[] {DateTime.MinValue} ;
			BC000129_n9FEIDDocPeriodoDesde = new bool[] {false} ;
			BC000129_A10FEIDDocPeriodoHasta = new DateTime[] {DateTime.MinValue} ;
			BC000129_n10FEIDDocPeriodoHasta = new bool[] {false} ;
			BC000129_A11FEIDDocMntBruto = new short[1] ;
			BC000129_n11FEIDDocMntBruto = new bool[] {false} ;
			BC000129_A12FEIDDocFmaPago = new short[1] ;
			BC000129_n12FEIDDocFmaPago = new bool[] {false} ;
			BC000129_A13FEIDDocFchVenc = new DateTime[] {DateTime.MinValue} ;
			BC000129_n13FEIDDocFchVenc = new bool[] {false} ;
			BC000129_A311FEIDDocClauVenta = new string[] {""} ;
			BC000129_n311FEIDDocClauVenta = new bool[] {false} ;
			BC000129_A312FEIDDocModVenta = new short[1] ;
			BC000129_n312FEIDDocModVenta = new bool[] {false} ;
			BC000129_A313FEIDDocViaTransp = new short[1] ;
			BC000129_n313FEIDDocViaTransp = new bool[] {false} ;
			BC000129_A435FEIDDocInfoAdicionalDoc = new string[] {""} ;
			BC000129_n435FEIDDocInfoAdicionalDoc = new bool[] {false} ;
			BC000129_A14FEEMIRUCEmisor = new long[1] ;
			BC000129_n14FEEMIRUCEmisor = new bool[] {false} ;
			BC000129_A15FEEMIRznSoc = new string[] {""} ;
			BC000129_n15FEEMIRznSoc = new bool[] {false} ;
			BC000129_A16FEEMINomComercial = new string[] {""} ;
			BC000129_n16FEEMINomComercial = new bool[] {false} ;
			BC000129_A17FEEMIGiroEmis = new string[] {""} ;
			BC000129_n17FEEMIGiroEmis = new bool[] {false} ;
			BC000129_A19FEEMICorreoEmisor = new string[] {""} ;
			BC000129_n19FEEMICorreoEmisor = new bool[] {false} ;
			BC000129_A20FEEMIEmiSucursal = new string[] {""} ;
			BC000129_n20FEEMIEmiSucursal = new bool[] {false} ;
			BC000129_A21FEEMICdgDGISucur = new int[1] ;
			BC000129_n21FEEMICdgDGISucur = new bool[] {false} ;
			BC000129_A22FEEMIDomFiscal = new string[] {""} ;
			BC000129_n22FEEMIDomFiscal = new bool[] {false} ;
			BC000129_A23FEEMICiudad = new string[] {""} ;
			BC000129_n23FEEMICiudad = new bool[] {false} ;
			BC000129_A24FEEMIDepartamento = new string[] {""} ;
			BC000129_n24FEEMIDepartamento = new bool[] {false} ;
			BC000129_A436FEEMIInfoAdicionalEmisor = new string[] {""} ;
			BC000129_n436FEEMIInfoAdicionalEmisor = new bool[] {false} ;
			BC000129_A25FERECTipoDocRecep = new short[1] ;
			BC000129_n25FERECTipoDocRecep = new bool[] {false} ;
			BC000129_A26FERECCodPaisRecep = new string[] {""} ;
			BC000129_n26FERECCodPaisRecep = new bool[] {false} ;
			BC000129_A27FERECDocRecep = new string[] {""} ;
			BC000129_n27FERECDocRecep = new bool[] {false} ;
			BC000129_A28FERECRznSocRecep = new string[] {""} ;
			BC000129_n28FERECRznSocRecep = new bool[] {false} ;
			BC000129_A29FERECDirRecep = new string[] {""} ;
			BC000129_n29FERECDirRecep = new bool[] {false} ;
			BC000129_A30FERECCiudadRecep = new string[] {""} ;
			BC000129_n30FERECCiudadRecep = new bool[] {false} ;
			BC000129_A31FERECDeptoRecep = new string[] {""} ;
			BC000129_n31FERECDeptoRecep = new bool[] {false} ;
			BC000129_A296FERECPaisRecep = new string[] {""} ;
			BC000129_n296FERECPaisRecep = new bool[] {false} ;
			BC000129_A32FERECCP = new int[1] ;
			BC000129_n32FERECCP = new bool[] {false} ;
			BC000129_A33FERECInfoAdicional = new string[] {""} ;
			BC000129_n33FERECInfoAdicional = new bool[] {false} ;
			BC000129_A297FERECLugarDestEnt = new string[] {""} ;
			BC000129_n297FERECLugarDestEnt = new bool[] {false} ;
			BC000129_A298FERECCompraId = new string[] {""} ;
			BC000129_n298FERECCompraId = new bool[] {false} ;
			BC000129_A34FETOTTpoMoneda = new string[] {""} ;
			BC000129_n34FETOTTpoMoneda = new bool[] {false} ;
			// Monetary columns use decimal buffers, one per total field, each followed by its bool
			// flag.
			BC000129_A35FETOTTpoCambio = new decimal[1] ;
			BC000129_n35FETOTTpoCambio = new bool[] {false} ;
			BC000129_A36FETOTMntNoGrv = new decimal[1] ;
			BC000129_n36FETOTMntNoGrv = new bool[] {false} ;
			BC000129_A37FETOTMntExpoyAsim = new decimal[1] ;
			BC000129_n37FETOTMntExpoyAsim = new bool[] {false} ;
			BC000129_A38FETOTMntImpuestoPerc = new decimal[1] ;
			BC000129_n38FETOTMntImpuestoPerc = new bool[] {false} ;
			BC000129_A39FETOTMntIVaenSusp = new decimal[1] ;
			BC000129_n39FETOTMntIVaenSusp = new bool[] {false} ;
			BC000129_A40FETOTMntNetoIvaTasaMin = new decimal[1] ;
			BC000129_n40FETOTMntNetoIvaTasaMin = new bool[] {false} ;
			BC000129_A41FETOTMntNetoIVATasaBasica = new decimal[1] ;
			BC000129_n41FETOTMntNetoIVATasaBasica = new bool[] {false} ;
			BC000129_A42FETOTMntNetoIVAOtra = new decimal[1] ;
			BC000129_n42FETOTMntNetoIVAOtra = new bool[] {false} ;
			BC000129_A43FETOTIVATasaMin = new decimal[1] ;
			BC000129_n43FETOTIVATasaMin = new bool[] {false} ;
			BC000129_A44FETOTIVATasaBasica = new decimal[1] ;
			BC000129_n44FETOTIVATasaBasica = new bool[] {false} ;
			BC000129_A45FETOTMntIVATasaMin = new decimal[1] ;
			BC000129_n45FETOTMntIVATasaMin = new bool[] {false} ;
			BC000129_A46FETOTMntIVATasaBasica = new decimal[1] ;
			BC000129_n46FETOTMntIVATasaBasica = new bool[] {false} ;
			BC000129_A47FETOTMntIVAOtra = new decimal[1] ;
			BC000129_n47FETOTMntIVAOtra = new bool[] {false} ;
			BC000129_A48FETOTMntTotal = new decimal[1] ;
			BC000129_n48FETOTMntTotal = new bool[] {false} ;
			BC000129_A49FETOTMntTotRetenido = new decimal[1] ;
			BC000129_n49FETOTMntTotRetenido = new bool[] {false} ;
			BC000129_A433FETOTMntTotCredFisc = new decimal[1] ;
			BC000129_n433FETOTMntTotCredFisc = new bool[] {false} ;
			BC000129_A50FETOTCantLinDet = new short[1] ;
			BC000129_n50FETOTCantLinDet = new bool[] {false} ;
			BC000129_A54FETOTMontoNF = new decimal[1] ;
			BC000129_n54FETOTMontoNF = new bool[] {false} ;
			BC000129_A55FETOTMntPagar = new decimal[1] ;
			BC000129_n55FETOTMntPagar = new bool[] {false} ;
			BC000129_A102FECabTmstFirma = new DateTime[] {DateTime.MinValue} ;
			BC000129_n102FECabTmstFirma = new bool[] {false} ;
			BC000129_A103FECabEstadoFactura = new string[] {""} ;
			BC000129_n103FECabEstadoFactura = new bool[] {false} ;
			BC000129_A224FECabAptaResumen = new short[1] ;
			BC000129_n224FECabAptaResumen = new bool[] {false} ;
			BC000129_A104FECabFechaResumen = new DateTime[] {DateTime.MinValue} ;
			BC000129_n104FECabFechaResumen = new bool[] {false} ;
			BC000129_A225FECabSuperaTope = new short[1] ;
			BC000129_n225FECabSuperaTope = new bool[] {false} ;
			BC000129_A105FECAEDnro = new long[1] ;
			BC000129_n105FECAEDnro = new bool[] {false} ;
			BC000129_A106FECAEHnro = new long[1] ;
			BC000129_n106FECAEHnro = new bool[] {false} ;
			BC000129_A107FECAENA = new long[1] ;
			BC000129_n107FECAENA = new bool[] {false} ;
			BC000129_A108FECAEFA = new DateTime[] {DateTime.MinValue} ;
			BC000129_n108FECAEFA = new bool[] {false} ;
			BC000129_A109FECAEFVD = new DateTime[] {DateTime.MinValue} ;
			BC000129_n109FECAEFVD = new bool[] {false} ;
			BC000129_A403FECFRucEmisor = new long[1] ;
			BC000129_n403FECFRucEmisor = new bool[] {false} ;
			BC000129_A404FECFTipoDocMdte = new short[1] ;
			BC000129_n404FECFTipoDocMdte = new bool[] {false} ;
			BC000129_A405FECFPais = new string[] {""} ;
			BC000129_n405FECFPais = new bool[] {false} ;
			BC000129_A406FECFDocMdte = new string[] {""} ;
			BC000129_n406FECFDocMdte = new bool[] {false} ;
			BC000129_A407FECFNombreMdte = new string[] {""} ;
			BC000129_n407FECFNombreMdte = new bool[] {false} ;
			BC000129_A154FEError = new string[] {""} ;
			BC000129_n154FEError = new bool[] {false} ;
			BC000129_A156FEXMLFirmadoSinSobre = new string[] {""} ;
			BC000129_n156FEXMLFirmadoSinSobre = new bool[] {false} ;
			BC000129_A209FEXMLFirmadoSinSobreAdenda = new string[] {""} ;
			BC000129_n209FEXMLFirmadoSinSobreAdenda = new bool[] {false} ;
			BC000129_A340FENroOrdId = new short[1] ;
			BC000129_n340FENroOrdId = new bool[] {false} ;
			BC000129_A341FENroOrdIdEE = new short[1] ;
			BC000129_n341FENroOrdIdEE = new bool[] {false} ;
			BC000129_A179FEAdenda = new string[] {""} ;
			BC000129_n179FEAdenda = new bool[] {false} ;
			BC000129_A180FECorreoReceptor = new string[] {""} ;
			BC000129_n180FECorreoReceptor = new bool[] {false} ;
			BC000129_A231FEHash = new string[] {""} ;
			BC000129_n231FEHash = new bool[] {false} ;
			BC000129_A259FEQRLink = new string[] {""} ;
			BC000129_n259FEQRLink = new bool[] {false} ;
			BC000129_A232FEEstadoEntreEmpresas = new string[] {""} ;
			BC000129_n232FEEstadoEntreEmpresas = new bool[] {false} ;
			BC000129_A310FEFacturaEsExterna = new short[1] ;
			BC000129_n310FEFacturaEsExterna = new bool[] {false} ;
			BC000129_A426FECorreoReceptorPDF = new string[] {""} ;
			BC000129_n426FECorreoReceptorPDF = new bool[] {false} ;
			BC000129_A427FECorreoReceptorPDFEnviado = new short[1] ;
			BC000129_n427FECorreoReceptorPDFEnviado = new bool[] {false} ;
			BC000129_A428FECorreoReceptorMailMensajeID = new long[1] ;
			BC000129_n428FECorreoReceptorMailMensajeID = new bool[] {false} ;
			BC000129_A321FEFacturaIdUnico = new string[] {""} ;
			BC000129_n321FEFacturaIdUnico = new bool[] {false} ;
			BC000129_A324FEFacturaSincronizada = new short[1] ;
			BC000129_n324FEFacturaSincronizada = new bool[] {false} ;
			BC000129_A493FEFacturaSincornizadaInstalaci = new short[1] ;
			BC000129_n493FEFacturaSincornizadaInstalaci = new bool[] {false} ;
			BC000129_A344FEFinInterfase = new short[1] ;
			BC000129_n344FEFinInterfase = new bool[] {false} ;
			BC000129_A378FEIDUnico = new string[] {""} ;
			BC000129_n378FEIDUnico = new bool[] {false} ;
			BC000129_A384FERespuestaConfirmada = new short[1] ;
			BC000129_n384FERespuestaConfirmada = new bool[] {false} ;
			BC000129_A494FECompSolucionado = new short[1] ;
			BC000129_n494FECompSolucionado = new bool[] {false} ;
			BC000129_A495FEIDDocOriginalTipoCFE = new short[1] ;
			BC000129_n495FEIDDocOriginalTipoCFE = new bool[] {false} ;
			BC000129_A496FEIDDocOriginalSerie = new string[] {""} ;
			BC000129_n496FEIDDocOriginalSerie = new bool[] {false} ;
			BC000129_A497FEIDDocOriginalNro = new int[1] ;
			BC000129_n497FEIDDocOriginalNro = new bool[] {false} ;
			// The last two buffer pairs hold the QR image and PDF content, the final two columns
			// of the BC000129 SELECT.
			BC000129_A314FEQRImage = new string[] {""} ;
			BC000129_n314FEQRImage = new bool[] {false} ;
			BC000129_A420FEPDF = new string[] {""} ;
			BC000129_n420FEPDF = new bool[] {false} ;
			// The outer array is indexed by cursor number: slot 0 holds the buffer for BC00012,
			// slots 1 to 25 are empty, slot 26 holds the three BC000128 buffers and slot 27 the
			// BC000129 buffers. Within slot 27 the order must follow the SELECT column order, each
			// nullable column followed by its bool array and key columns without one. Adding a
			// column means inserting it at the same position both here and in the SQL, or every
			// later value lands in the wrong buffer.
			pr_default = new DataStoreProvider(context, new facturaelectronica_bc__default(), new Object[][] {
				new Object[] {BC00012_A1EmpresaId}
				,new Object[] {}
				,new Object[] {}
				,new Object[] {}
				,new Object[] {}
				,new Object[] {}
				,new Object[] {}
				,new Object[] {}
				,new Object[] {}
				,new Object[] {}
				,new Object[] {}
				,new Object[] {}
				,new Object[] {}
				,new Object[] {}
				,new Object[] {}
				,new Object[] {}
				,new Object[] {}
				,new Object[] {}
				,new Object[] {}
				,new Object[] {}
				,new Object[] {}
				,new Object[] {}
				,new Object[] {}
				,new Object[] {}
				,new Object[] {}
				,new Object[] {}
				,new Object[] {BC000128_A1EmpresaId, BC000128_A2FEFechaAlta, BC000128_A3FECabId}
				,new Object[] {
				BC000129_A315FEQRImageName,
				BC000129_n315FEQRImageName,
				BC000129_A422FEPDFType,
				BC000129_n422FEPDFType,
				BC000129_A316FEQRImageType,
				BC000129_n316FEQRImageType,
				BC000129_A421FEPDFName,
				BC000129_n421FEPDFName,
				BC000129_A1EmpresaId,
				BC000129_A157SobreId,
				BC000129_n157SobreId,
				BC000129_A236SobreEEId,
				BC000129_n236SobreEEId,
				BC000129_A2FEFechaAlta,
				BC000129_A3FECabId,
				BC000129_A4FEIDDocTipoCFE,
				BC000129_n4FEIDDocTipoCFE,
				BC000129_A5FEIDDocSerie,
				BC000129_n5FEIDDocSerie,
				BC000129_A6FEIDDocNro,
				BC000129_n6FEIDDocNro,
				BC000129_A7FEIDDocFchEmis,
				BC000129_n7FEIDDocFchEmis,
				BC000129_A8FEIDDocTipoTraslado,
				BC000129_n8FEIDDocTipoTraslado,
				BC000129_A9FEIDDocPeriodoDesde,
				BC000129_n9FEIDDocPeriodoDesde,
				BC000129_A10FEIDDocPeriodoHasta,
				BC000129_n10FEIDDocPeriodoHasta,
				BC000129_A11FEIDDocMntBruto,
				BC000129_n11FEIDDocMntBruto,
				BC000129_A12FEIDDocFmaPago,
				BC000129_n12FEIDDocFmaPago,
				BC000129_A13FEIDDocFchVenc,
				BC000129_n13FEIDDocFchVenc,
				BC000129_A311FEIDDocClauVenta,
				BC000129_n311FEIDDocClauVenta,
				BC000129_A312FEIDDocModVenta,
				BC000129_n312FEIDDocModVenta,
				BC000129_A313FEIDDocViaTransp,
				BC000129_n313FEIDDocViaTransp,
				BC000129_A435FEIDDocInfoAdicionalDoc,
				BC000129_n435FEIDDocInfoAdicionalDoc,
				BC000129_A14FEEMIRUCEmisor,
				BC000129_n14FEEMIRUCEmisor,
				BC000129_A15FEEMIRznSoc,
				BC000129_n15FEEMIRznSoc,
				BC000129_A16FEEMINomComercial,
				BC000129_n16FEEMINomComercial,
				BC000129_A17FEEMIGiroEmis,
				BC000129_n17FEEMIGiroEmis,
				BC000129_A19FEEMICorreoEmisor,
				BC000129_n19FEEMICorreoEmisor,
				BC000129_A20FEEMIEmiSucursal,
				BC000129_n20FEEMIEmiSucursal,
				BC000129_A21FEEMICdgDGISucur,
				BC000129_n21FEEMICdgDGISucur,
				BC000129_A22FEEMIDomFiscal,
				BC000129_n22FEEMIDomFiscal,
				BC000129_A23FEEMICiudad,
				BC000129_n23FEEMICiudad,
				BC000129_A24FEEMIDepartamento,
				BC000129_n24FEEMIDepartamento,
				BC000129_A436FEEMIInfoAdicionalEmisor,
				BC000129_n436FEEMIInfoAdicionalEmisor,
				BC000129_A25FERECTipoDocRecep,
				BC000129_n25FERECTipoDocRecep,
				BC000129_A26FERECCodPaisRecep,
				BC000129_n26FERECCodPaisRecep,
				BC000129_A27FERECDocRecep,
				BC000129_n27FERECDocRecep,
				BC000129_A28FERECRznSocRecep,
				BC000129_n28FERECRznSocRecep,
				BC000129_A29FERECDirRecep,
				BC000129_n29FERECDirRecep,
				BC000129_A30FERECCiudadRecep,
				BC000129_n30FERECCiudadRecep,
				BC000129_A31FERECDeptoRecep,
				BC000129_n31FERECDeptoRecep,
				BC000129_A296FERECPaisRecep,
				BC000129_n296FERECPaisRecep,
				BC000129_A32FERECCP,
				BC000129_n32FERECCP,
				BC000129_A33FERECInfoAdicional,
				BC000129_n33FERECInfoAdicional,
				BC000129_A297FERECLugarDestEnt,
				BC000129_n297FERECLugarDestEnt,
				BC000129_A298FERECCompraId,
				BC000129_n298FERECCompraId,
				BC000129_A34FETOTTpoMoneda,
				BC000129_n34FETOTTpoMoneda,
				BC000129_A35FETOTTpoCambio,
				BC000129_n35FETOTTpoCambio,
				BC000129_A36FETOTMntNoGrv,
				BC000129_n36FETOTMntNoGrv,
				BC000129_A37FETOTMntExpoyAsim,
				BC000129_n37FETOTMntExpoyAsim,
				BC000129_A38FETOTMntImpuestoPerc,
				BC000129_n38FETOTMntImpuestoPerc,
				BC000129_A39FETOTMntIVaenSusp,
				BC000129_n39FETOTMntIVaenSusp,
				BC000129_A40FETOTMntNetoIvaTasaMin,
				BC000129_n40FETOTMntNetoIvaTasaMin,
				BC000129_A41FETOTMntNetoIVATasaBasica,
				BC000129_n41FETOTMntNetoIVATasaBasica,
				BC000129_A42FETOTMntNetoIVAOtra,
				BC000129_n42FETOTMntNetoIVAOtra,
				BC000129_A43FETOTIVATasaMin,
				BC000129_n43FETOTIVATasaMin,
				BC000129_A44FETOTIVATasaBasica,
				BC000129_n44FETOTIVATasaBasica,
				BC000129_A45FETOTMntIVATasaMin,
				BC000129_n45FETOTMntIVATasaMin,
				BC000129_A46FETOTMntIVATasaBasica,
				BC000129_n46FETOTMntIVATasaBasica,
				BC000129_A47FETOTMntIVAOtra,
				BC000129_n47FETOTMntIVAOtra,
				BC000129_A48FETOTMntTotal,
				BC000129_n48FETOTMntTotal,
				BC000129_A49FETOTMntTotRetenido,
				BC000129_n49FETOTMntTotRetenido,
				BC000129_A433FETOTMntTotCredFisc,
				BC000129_n433FETOTMntTotCredFisc,
				BC000129_A50FETOTCantLinDet,
				BC000129_n50FETOTCantLinDet,
				BC000129_A54FETOTMontoNF,
				BC000129_n54FETOTMontoNF,
				BC000129_A55FETOTMntPagar,
				BC000129_n55FETOTMntPagar,
				BC000129_A102FECabTmstFirma,
				BC000129_n102FECabTmstFirma,
				BC000129_A103FECabEstadoFactura,
				BC000129_n103FECabEstadoFactura,
				BC000129_A224FECabAptaResumen,
				BC000129_n224FECabAptaResumen,
				BC000129_A104FECabFechaResumen,
				BC000129_n104FECabFechaResumen,
				BC000129_A225FECabSuperaTope,
				BC000129_n225FECabSuperaTope,
				BC000129_A105FECAEDnro,
				BC000129_n105FECAEDnro,
				BC000129_A106FECAEHnro,
				BC000129_n106FECAEHnro,
				BC000129_A107FECAENA,
				BC000129_n107FECAENA,
				BC000129_A108FECAEFA,
				BC000129_n108FECAEFA,
				BC000129_A109FECAEFVD,
				BC000129_n109FECAEFVD,
				BC000129_A403FECFRucEmisor,
				BC000129_n403FECFRucEmisor,
				BC000129_A404FECFTipoDocMdte,
				BC000129_n404FECFTipoDocMdte,
				BC000129_A405FECFPais,
				BC000129_n405FECFPais,
				BC000129_A406FECFDocMdte,
				BC000129_n406FECFDocMdte,
				BC000129_A407FECFNombreMdte,
				BC000129_n407FECFNombreMdte,
				BC000129_A154FEError,
				BC000129_n154FEError,
				BC000129_A156FEXMLFirmadoSinSobre,
				BC000129_n156FEXMLFirmadoSinSobre,
				BC000129_A209FEXMLFirmadoSinSobreAdenda,
				BC000129_n209FEXMLFirmadoSinSobreAdenda,
				BC000129_A340FENroOrdId,
				BC000129_n340FENroOrdId,
				BC000129_A341FENroOrdIdEE,
				BC000129_n341FENroOrdIdEE,
				BC000129_A179FEAdenda,
				BC000129_n179FEAdenda,
				BC000129_A180FECorreoReceptor,
				BC000129_n180FECorreoReceptor,
				BC000129_A231FEHash,
				BC000129_n231FEHash,
				BC000129_A259FEQRLink,
				BC000129_n259FEQRLink,
				BC000129_A232FEEstadoEntreEmpresas,
				BC000129_n232FEEstadoEntreEmpresas,
				BC000129_A310FEFacturaEsExterna,
				BC000129_n310FEFacturaEsExterna,
				BC000129_A426FECorreoReceptorPDF,
				BC000129_n426FECorreoReceptorPDF,
				BC000129_A427FECorreoReceptorPDFEnviado,
				BC000129_n427FECorreoReceptorPDFEnviado,
				BC000129_A428FECorreoReceptorMailMensajeID,
				BC000129_n428FECorreoReceptorMailMensajeID,
				BC000129_A321FEFacturaIdUnico,
				BC000129_n321FEFacturaIdUnico,
				BC000129_A324FEFacturaSincronizada,
				BC000129_n324FEFacturaSincronizada,
				BC000129_A493FEFacturaSincornizadaInstalaci,
				BC000129_n493FEFacturaSincornizadaInstalaci,
				BC000129_A344FEFinInterfase,
				BC000129_n344FEFinInterfase,
				BC000129_A378FEIDUnico,
				BC000129_n378FEIDUnico,
				BC000129_A384FERespuestaConfirmada,
				BC000129_n384FERespuestaConfirmada,
				BC000129_A494FECompSolucionado,
				BC000129_n494FECompSolucionado,
				BC000129_A495FEIDDocOriginalTipoCFE,
				BC000129_n495FEIDDocOriginalTipoCFE,
				BC000129_A496FEIDDocOriginalSerie,
				BC000129_n496FEIDDocOriginalSerie,
				BC000129_A497FEIDDocOriginalNro,
				BC000129_n497FEIDDocOriginalNro,
				BC000129_A314FEQRImage,
				BC000129_n314FEQRImage,
				BC000129_A420FEPDF,
				BC000129_n420FEPDF
				}
			});
		}

		/// <summary>
		/// 1 after GetKey0173 finds the composite key, 0 when it does not; set only by that method
		/// in the code shown.
		/// </summary>
		private short RcdFound73 ;
		/// <summary>
		/// Error flag shared by all checks: 0 means no error. LoadKey and Check clear it, Load0173
		/// raises it to 1 and Success reads it.
		/// </summary>
		private short AnyError ;
		/// <summary>
		/// Set to 1 by CONFIRM_010 once the company check passes with no pending error; this class
		/// part never sets it back to 0.
		/// </summary>
		private short IsConfirmed ;
		/// <summary>
		/// Short attributes, each mirrored by a short[] buffer of cursor 27 and an n flag of the
		/// same number.
		/// </summary>
		private short A4FEIDDocTipoCFE ;
		private short A8FEIDDocTipoTraslado ;
		private short A11FEIDDocMntBruto ;
		private short A12FEIDDocFmaPago ;
		private short A312FEIDDocModVenta ;
		private short A313FEIDDocViaTransp ;
		private short A25FERECTipoDocRecep ;
		private short A50FETOTCantLinDet ;
		private short A224FECabAptaResumen ;
		private short A225FECabSuperaTope ;
		private short A404FECFTipoDocMdte ;
		private short A340FENroOrdId ;
		private short A341FENroOrdIdEE ;
		private short A310FEFacturaEsExterna ;
		private short A427FECorreoReceptorPDFEnviado ;
		private short A324FEFacturaSincronizada ;
		private short A493FEFacturaSincornizadaInstalaci ;
		private short A344FEFinInterfase ;
		private short A384FERespuestaConfirmada ;
		private short A494FECompSolucionado ;
		private short A495FEIDDocOriginalTipoCFE ;
		/// <summary>
		/// Int attributes; their buffers in initialize are int[1], so the cursor must supply values
		/// that fit 32 bits.
		/// </summary>
		private int A6FEIDDocNro ;
		private int A21FEEMICdgDGISucur ;
		private int A32FERECCP ;
		private int A497FEIDDocOriginalNro ;
		private long Z1EmpresaId ;
		private long Z3FECabId ;
		/// <summary>
		/// A1EmpresaId, A2FEFechaAlta and A3FECabId together form the key passed to cursors 26 and
		/// 27; A1EmpresaId alone is the parameter of cursor 0.
		/// </summary>
		private long A1EmpresaId ;
		private long A157SobreId ;
		private long A236SobreEEId ;
		private long A3FECabId ;
		private long A14FEEMIRUCEmisor ;
		private long A105FECAEDnro ;
		private long A106FECAEHnro ;
		private long A107FECAENA ;
		private long A403FECFRucEmisor ;
		private long A428FECorreoReceptorMailMensajeID ;
		/// <summary>
		/// Decimal totals, each paired with a decimal[] buffer and an n flag in the same order as
		/// the SELECT list.
		/// </summary>
		private decimal A35FETOTTpoCambio ;
		private decimal A36FETOTMntNoGrv ;
		private decimal A37FETOTMntExpoyAsim ;
		private decimal A38FETOTMntImpuestoPerc ;
		private decimal A39FETOTMntIVaenSusp ;
		private decimal A40FETOTMntNetoIvaTasaMin ;
		private decimal A41FETOTMntNetoIVATasaBasica ;
		private decimal A42FETOTMntNetoIVAOtra ;
		private decimal A43FETOTIVATasaMin ;
		private decimal A44FETOTIVATasaBasica ;
		private decimal A45FETOTMntIVATasaMin ;
		private decimal A46FETOTMntIVATasaBasica ;
		private decimal A47FETOTMntIVAOtra ;
		private decimal A48FETOTMntTotal ;
		private decimal A49FETOTMntTotRetenido ;
		private decimal A433FETOTMntTotCredFisc ;
		private decimal A54FETOTMontoNF ;
		private decimal A55FETOTMntPagar ;
		/// <summary>
		/// Mode string read by Check and GetMode: "INS" and "DLT" pick their checks, any other
		/// value means update.
		/// </summary>
		private string Gx_mode ;
		private string sMode73 ;
		private string A315FEQRImageName ;
		private string A422FEPDFType ;
		private string A316FEQRImageType ;
		private string A421FEPDFName ;
		private string A5FEIDDocSerie ;
		private string A311FEIDDocClauVenta ;
		private string A435FEIDDocInfoAdicionalDoc ;
		private string A15FEEMIRznSoc ;
		private string A16FEEMINomComercial ;
		private string A17FEEMIGiroEmis ;
		private string A19FEEMICorreoEmisor ;
		private string A20FEEMIEmiSucursal ;
		private string A22FEEMIDomFiscal ;
		private string A23FEEMICiudad ;
		private string A24FEEMIDepartamento ;
		private string A436FEEMIInfoAdicionalEmisor ;
		private string A26FERECCodPaisRecep ;
		private string A27FERECDocRecep ;
		private string A28FERECRznSocRecep ;
		private string A29FERECDirRecep ;
		private string A30FERECCiudadRecep ;
		private string A31FERECDeptoRecep ;
		private string A296FERECPaisRecep ;
		private string A33FERECInfoAdicional ;
		private string A297FERECLugarDestEnt ;
		private string A298FERECCompraId ;
		private string A34FETOTTpoMoneda ;
		private string A103FECabEstadoFactura ;
		private string A405FECFPais ;
		private string A406FECFDocMdte ;
		private string A407FECFNombreMdte ;
		private string A154FEError ;
		private string A156FEXMLFirmadoSinSobre ;
		private string A209FEXMLFirmadoSinSobreAdenda ;
		private string A179FEAdenda ;
		private string A180FECorreoReceptor ;
		private string A231FEHash ;
		private string A259FEQRLink ;
		private string A232FEEstadoEntreEmpresas ;
		private string A426FECorreoReceptorPDF ;
		private string A321FEFacturaIdUnico ;
		private string A378FEIDUnico ;
		private string A496FEIDDocOriginalSerie ;
		private string A314FEQRImage ;
		private string A420FEPDF ;
		/// <summary>
		/// Companion file type and name strings for the QR image and PDF content; unlike the other
		/// attributes they have no n flag and no cursor buffer.
		/// </summary>
		private string A314FEQRImage_Filetype ;
		private string A314FEQRImage_Filename ;
		private string A420FEPDF_Filetype ;
		private string A420FEPDF_Filename ;
		private DateTime Z2FEFechaAlta ;
		/// <summary>
		/// Date part of the composite key, supplied through LoadKey element 1.
		/// </summary>
		private DateTime A2FEFechaAlta ;
		private DateTime A7FEIDDocFchEmis ;
		private DateTime A9FEIDDocPeriodoDesde ;
		private DateTime A10FEIDDocPeriodoHasta ;
		private DateTime A13FEIDDocFchVenc ;
		private DateTime A102FECabTmstFirma ;
		private DateTime A104FECabFechaResumen ;
		private DateTime A108FECAEFA ;
		private DateTime A109FECAEFVD ;
		/// <summary>
		/// Each n flag pairs with the A field of the same number and name; InitializeNonKey0173
		/// sets them all to false along with the value reset.
		/// </summary>
		private bool n315FEQRImageName ;
		private bool n422FEPDFType ;
		private bool n316FEQRImageType ;
		private bool n421FEPDFName ;
		private bool n157SobreId ;
		private bool n236SobreEEId ;
		private bool n4FEIDDocTipoCFE ;
		private bool n5FEIDDocSerie ;
		private bool n6FEIDDocNro ;
		private bool n7FEIDDocFchEmis ;
		private bool n8FEIDDocTipoTraslado ;
		private bool n9FEIDDocPeriodoDesde ;
		private bool n10FEIDDocPeriodoHasta ;
		private bool n11FEIDDocMntBruto ;
		private bool n12FEIDDocFmaPago ;
		private bool n13FEIDDocFchVenc ;
		private bool n311FEIDDocClauVenta ;
		private bool n312FEIDDocModVenta ;
		private bool n313FEIDDocViaTransp ;
		private bool n435FEIDDocInfoAdicionalDoc ;
		private bool n14FEEMIRUCEmisor ;
		private bool n15FEEMIRznSoc ;
		private bool n16FEEMINomComercial ;
		private bool n17FEEMIGiroEmis ;
		private bool n19FEEMICorreoEmisor ;
		private bool n20FEEMIEmiSucursal ;
		private bool n21FEEMICdgDGISucur ;
		private bool n22FEEMIDomFiscal ;
		private bool n23FEEMICiudad ;
		private bool n24FEEMIDepartamento ;
		private bool n436FEEMIInfoAdicionalEmisor ;
		private bool n25FERECTipoDocRecep ;
		private bool n26FERECCodPaisRecep ;
		private bool n27FERECDocRecep ;
		private bool n28FERECRznSocRecep ;
		private bool n29FERECDirRecep ;
		private bool n30FERECCiudadRecep ;
		private bool n31FERECDeptoRecep ;
		private bool n296FERECPaisRecep ;
		private bool n32FERECCP ;
		private bool n33FERECInfoAdicional ;
		private bool n297FERECLugarDestEnt ;
		private bool n298FERECCompraId ;
		private bool n34FETOTTpoMoneda ;
		private bool n35FETOTTpoCambio ;
		private bool n36FETOTMntNoGrv ;
		private bool n37FETOTMntExpoyAsim ;
		private bool n38FETOTMntImpuestoPerc ;
		private bool n39FETOTMntIVaenSusp ;
		private bool n40FETOTMntNetoIvaTasaMin ;
		private bool n41FETOTMntNetoIVATasaBasica ;
		private bool n42FETOTMntNetoIVAOtra ;
		private bool n43FETOTIVATasaMin ;
		private bool n44FETOTIVATasaBasica ;
		private bool n45FETOTMntIVATasaMin ;
		private bool n46FETOTMntIVATasaBasica ;
		private bool n47FETOTMntIVAOtra ;
		private bool n48FETOTMntTotal ;
		private bool n49FETOTMntTotRetenido ;
		private bool n433FETOTMntTotCredFisc ;
		private bool n50FETOTCantLinDet ;
		private bool n54FETOTMontoNF ;
		private bool n55FETOTMntPagar ;
		private bool n102FECabTmstFirma ;
		private bool n103FECabEstadoFactura ;
		private bool n224FECabAptaResumen ;
		private bool n104FECabFechaResumen ;
		private bool n225FECabSuperaTope ;
		private bool n105FECAEDnro ;
		private bool n106FECAEHnro ;
		private bool n107FECAENA ;
		private bool n108FECAEFA ;
		private bool n109FECAEFVD ;
		private bool n403FECFRucEmisor ;
		private bool n404FECFTipoDocMdte ;
		private bool n405FECFPais ;
		private bool n406FECFDocMdte ;
		private bool n407FECFNombreMdte ;
		private bool n154FEError ;
		private bool n156FEXMLFirmadoSinSobre ;
		private bool n209FEXMLFirmadoSinSobreAdenda ;
		private bool n340FENroOrdId ;
		private bool n341FENroOrdIdEE ;
		private bool n179FEAdenda ;
		private bool n180FECorreoReceptor ;
		private bool n231FEHash ;
		private bool n259FEQRLink ;
		private bool n232FEEstadoEntreEmpresas ;
		private bool n310FEFacturaEsExterna ;
		private bool n426FECorreoReceptorPDF ;
		private bool n427FECorreoReceptorPDFEnviado ;
		private bool n428FECorreoReceptorMailMensajeID ;
		private bool n321FEFacturaIdUnico ;
		private bool n324FEFacturaSincronizada ;
		private bool n493FEFacturaSincornizadaInstalaci ;
		private bool n344FEFinInterfase ;
		private bool n378FEIDUnico ;
		private bool n384FERespuestaConfirmada ;
		private bool n494FECompSolucionado ;
		private bool n495FEIDDocOriginalTipoCFE ;
		private bool n496FEIDDocOriginalSerie ;
		private bool n497FEIDDocOriginalNro ;
		private bool n314FEQRImage ;
		private bool n420FEPDF ;
		/// <summary>
		/// Data store provider built in initialize over the shared context; executes cursors by
		/// number, and in this class part only cursors 0 and 26 are executed.
		/// </summary>
		private IDataStoreProvider pr_default ;
		/// <summary>
		/// Single-element output buffer for cursor 0; its contents are not read back here, only the
		/// cursor status matters to Load0173.
		/// </summary>
		private long[] BC00012_A1EmpresaId ;
		/// <summary>
		/// Output buffers for cursor 26; GetKey0173 relies on the status code rather than on these
		/// values.
		/// </summary>
		private long[] BC000128_A1EmpresaId ;
		private DateTime[] BC000128_A2FEFechaAlta ;
		private long[] BC000128_A3FECabId ;
		/// <summary>
		/// Output buffers for cursor 27, declared in the same order as they are registered in
		/// initialize and selected in the SQL.
		/// </summary>
		private string[] BC000129_A315FEQRImageName ;
		private bool[] BC000129_n315FEQRImageName ;
		private string[] BC000129_A422FEPDFType ;
		private bool[] BC000129_n422FEPDFType ;
		private string[] BC000129_A316FEQRImageType ;
		private bool[] BC000129_n316FEQRImageType ;
		private string[] BC000129_A421FEPDFName ;
		private bool[] BC000129_n421FEPDFName ;
		private long[] BC000129_A1EmpresaId ;
		private long[] BC000129_A157SobreId ;
		private bool[] BC000129_n157SobreId ;
		private long[] BC000129_A236SobreEEId ;
		private bool[] BC000129_n236SobreEEId ;
		private DateTime[] BC000129_A2FEFechaAlta ;
		private long[] BC000129_A3FECabId ;
		private short[] BC000129_A4FEIDDocTipoCFE ;
		private bool[] BC000129_n4FEIDDocTipoCFE ;
		private string[] BC000129_A5FEIDDocSerie ;
		private bool[] BC000129_n5FEIDDocSerie ;
		private int[] BC000129_A6FEIDDocNro ;
		private bool[] BC000129_n6FEIDDocNro ;
		private DateTime[] BC000129_A7FEIDDocFchEmis ;
		private bool[] BC000129_n7FEIDDocFchEmis ;
		private short[] BC000129_A8FEIDDocTipoTraslado ;
		private bool[] BC000129_n8FEIDDocTipoTraslado ;
		private DateTime[] BC000129_A9FEIDDocPeriodoDesde ;
		private bool[] BC000129_n9FEIDDocPeriodoDesde ;
		private DateTime[] BC000129_A10FEIDDocPeriodoHasta ;
		private bool[] BC000129_n10FEIDDocPeriodoHasta ;
		private short[] BC000129_A11FEIDDocMntBruto ;
		private bool[] BC000129_n11FEIDDocMntBruto ;
		private short[] BC000129_A12FEIDDocFmaPago ;
		private bool[] BC000129_n12FEIDDocFmaPago ;
		private DateTime[] BC000129_A13FEIDDocFchVenc ;
		private bool[] BC000129_n13FEIDDocFchVenc ;
		private string[] BC000129_A311FEIDDocClauVenta ;
		private bool[] BC000129_n311FEIDDocClauVenta ;
		private short[] BC000129_A312FEIDDocModVenta ;
		private bool[] BC000129_n312FEIDDocModVenta ;
		private short[] BC000129_A313FEIDDocViaTransp ;
		private bool[] BC000129_n313FEIDDocViaTransp ;
		private string[] BC000129_A435FEIDDocInfoAdicionalDoc ;
		private bool[] BC000129_n435FEIDDocInfoAdicionalDoc ;
		private long[] BC000129_A14FEEMIRUCEmisor ;
		private bool[] BC000129_n14FEEMIRUCEmisor ;
		private string[] BC000129_A15FEEMIRznSoc ;
		private bool[] BC000129_n15FEEMIRznSoc ;
		private string[] BC000129_A16FEEMINomComercial ;
		private bool[] BC000129_n16FEEMINomComercial ;
		private string[] BC000129_A17FEEMIGiroEmis ;
		private bool[] BC000129_n17FEEMIGiroEmis ;
		private string[] BC000129_A19FEEMICorreoEmisor ;
		private bool[] BC000129_n19FEEMICorreoEmisor ;
		private string[] BC000129_A20FEEMIEmiSucursal ;
		private bool[] BC000129_n20FEEMIEmiSucursal ;
		private int[] BC000129_A21FEEMICdgDGISucur ;
		private bool[] BC000129_n21FEEMICdgDGISucur ;
		private string[] BC000129_A22FEEMIDomFiscal ;
		private bool[] BC000129_n22FEEMIDomFiscal ;
		private string[] BC000129_A23FEEMICiudad ;
		private bool[] BC000129_n23FEEMICiudad ;
		private string[] BC000129_A24FEEMIDepartamento ;
		private bool[] BC000129_n24FEEMIDepartamento ;
		private string[] BC000129_A436FEEMIInfoAdicionalEmisor ;
		private bool[] BC000129_n436FEEMIInfoAdicionalEmisor ;
		private short[] BC000129_A25FERECTipoDocRecep ;
		private bool[] BC000129_n25FERECTipoDocRecep ;
		private string[] BC000129_A26FERECCodPaisRecep ;
		private bool[] BC000129_n26FERECCodPaisRecep ;
		private string[] BC000129_A27FERECDocRecep ;
		private bool[] BC000129_n27FERECDocRecep ;
		private string[] BC000129_A28FERECRznSocRecep ;
		private bool[] BC000129_n28FERECRznSocRecep ;
		private string[] BC000129_A29FERECDirRecep ;
		private bool[] BC000129_n29FERECDirRecep ;
		private string[] BC000129_A30FERECCiudadRecep ;
		private bool[] BC000129_n30FERECCiudadRecep ;
		private string[] BC000129_A31FERECDeptoRecep ;
		private bool[] BC000129_n31FERECDeptoRecep ;
		private string[] BC000129_A296FERECPaisRecep ;
		private bool[] BC000129_n296FERECPaisRecep ;
		private int[] BC000129_A32FERECCP ;
		private bool[] BC000129_n32FERECCP ;
		private string[] BC000129_A33FERECInfoAdicional ;
		private bool[] BC000129_n33FERECInfoAdicional ;
		private string[] BC000129_A297FERECLugarDestEnt ;
		private bool[] BC000129_n297FERECLugarDestEnt ;
		private string[] BC000129_A298FERECCompraId ;
		private bool[] BC000129_n298FERECCompraId ;
		private string[] BC000129_A34FETOTTpoMoneda ;
		private bool[] BC000129_n34FETOTTpoMoneda ;
		private decimal[] BC000129_A35FETOTTpoCambio ;
		private bool[] BC000129_n35FETOTTpoCambio ;
		private decimal[] BC000129_A36FETOTMntNoGrv ;
		private bool[] BC000129_n36FETOTMntNoGrv ;
		private decimal[] BC000129_A37FETOTMntExpoyAsim ;
		private bool[] BC000129_n37FETOTMntExpoyAsim ;
		private decimal[] BC000129_A38FETOTMntImpuestoPerc ;
		private bool[] BC000129_n38FETOTMntImpuestoPerc ;
		private decimal[] BC000129_A39FETOTMntIVaenSusp ;
		private bool[] BC000129_n39FETOTMntIVaenSusp ;
		private decimal[] BC000129_A40FETOTMntNetoIvaTasaMin ;
		private bool[] BC000129_n40FETOTMntNetoIvaTasaMin ;
		private decimal[] BC000129_A41FETOTMntNetoIVATasaBasica ;
		private bool[] BC000129_n41FETOTMntNetoIVATasaBasica ;
		private decimal[] BC000129_A42FETOTMntNetoIVAOtra ;
		private bool[] BC000129_n42FETOTMntNetoIVAOtra ;
		private decimal[] BC000129_A43FETOTIVATasaMin ;
		private bool[] BC000129_n43FETOTIVATasaMin ;
		private decimal[] BC000129_A44FETOTIVATasaBasica ;
		private bool[] BC000129_n44FETOTIVATasaBasica ;
		private decimal[] BC000129_A45FETOTMntIVATasaMin ;
		private bool[] BC000129_n45FETOTMntIVATasaMin ;
		private decimal[] BC000129_A46FETOTMntIVATasaBasica ;
		private bool[] BC000129_n46FETOTMntIVATasaBasica ;
		private decimal[] BC000129_A47FETOTMntIVAOtra ;
		private bool[] BC000129_n47FETOTMntIVAOtra ;
		private decimal[] BC000129_A48FETOTMntTotal ;
		private bool[] BC000129_n48FETOTMntTotal ;
		private decimal[] BC000129_A49FETOTMntTotRetenido ;
		private bool[] BC000129_n49FETOTMntTotRetenido ;
		private decimal[] BC000129_A433FETOTMntTotCredFisc ;
		private bool[] BC000129_n433FETOTMntTotCredFisc ;
		private short[] BC000129_A50FETOTCantLinDet ;
		private bool[] BC000129_n50FETOTCantLinDet ;
		private decimal[] BC000129_A54FETOTMontoNF ;
		private bool[] BC000129_n54FETOTMontoNF ;
		private decimal[] BC000129_A55FETOTMntPagar ;
		private bool[] BC000129_n55FETOTMntPagar ;
		private DateTime[] BC000129_A102FECabTmstFirma ;
		private bool[] BC000129_n102FECabTmstFirma ;
		private string[] BC000129_A103FECabEstadoFactura ;
		private bool[] BC000129_n103FECabEstadoFactura ;
		private short[] BC000129_A224FECabAptaResumen ;
		private bool[] BC000129_n224FECabAptaResumen ;
		private DateTime[] BC000129_A104FECabFechaResumen ;
		private bool[] BC000129_n104FECabFechaResumen ;
		private short[] BC000129_A225FECabSuperaTope ;
		private bool[] BC000129_n225FECabSuperaTope ;
		private long[] BC000129_A105FECAEDnro ;
		private bool[] BC000129_n105FECAEDnro ;
		private long[] BC000129_A106FECAEHnro ;
		private bool[] BC000129_n106FECAEHnro ;
		private long[] BC000129_A107FECAENA ;
		private bool[] BC000129_n107FECAENA ;
		private DateTime[] BC000129_A108FECAEFA ;
		private bool[] BC000129_n108FECAEFA ;
		private DateTime[] BC000129_A109FECAEFVD ;
		private bool[] BC000129_n109FECAEFVD ;
		private long[] BC000129_A403FECFRucEmisor ;
		private bool[] BC000129_n403FECFRucEmisor ;
		private short[] BC000129_A404FECFTipoDocMdte ;
		private bool[] BC000129_n404FECFTipoDocMdte ;
		private string[] BC000129_A405FECFPais ;
		private bool[] BC000129_n405FECFPais ;
		private string[] BC000129_A406FECFDocMdte ;
		private bool[] BC000129_n406FECFDocMdte ;
		private string[] BC000129_A407FECFNombreMdte ;
		private bool[] BC000129_n407FECFNombreMdte ;
		private string[] BC000129_A154FEError ;
		private bool[] BC000129_n154FEError ;
		private string[] BC000129_A156FEXMLFirmadoSinSobre ;
		private bool[] BC000129_n156FEXMLFirmadoSinSobre ;
		private string[] BC000129_A209FEXMLFirmadoSinSobreAdenda ;
		private bool[] BC000129_n209FEXMLFirmadoSinSobreAdenda ;
		private short[] BC000129_A340FENroOrdId ;
		private bool[] BC000129_n340FENroOrdId ;
		private short[] BC000129_A341FENroOrdIdEE ;
		private bool[] BC000129_n341FENroOrdIdEE ;
		private string[] BC000129_A179FEAdenda ;
		private bool[] BC000129_n179FEAdenda ;
		private string[] BC000129_A180FECorreoReceptor ;
		private bool[] BC000129_n180FECorreoReceptor ;
		private string[] BC000129_A231FEHash ;
		private bool[] BC000129_n231FEHash ;
		private string[] BC000129_A259FEQRLink ;
		private bool[] BC000129_n259FEQRLink ;
		private string[] BC000129_A232FEEstadoEntreEmpresas ;
		private bool[] BC000129_n232FEEstadoEntreEmpresas ;
		private short[] BC000129_A310FEFacturaEsExterna ;
		private bool[] BC000129_n310FEFacturaEsExterna ;
		private string[] BC000129_A426FECorreoReceptorPDF ;
		private bool[] BC000129_n426FECorreoReceptorPDF ;
		private short[] BC000129_A427FECorreoReceptorPDFEnviado ;
		private bool[] BC000129_n427FECorreoReceptorPDFEnviado ;
		private long[] BC000129_A428FECorreoReceptorMailMensajeID ;
		private bool[] BC000129_n428FECorreoReceptorMailMensajeID ;
		private string[] BC000129_A321FEFacturaIdUnico ;
		private bool[] BC000129_n321FEFacturaIdUnico ;
		private short[] BC000129_A324FEFacturaSincronizada ;
		private bool[] BC000129_n324FEFacturaSincronizada ;
		private short[] BC000129_A493FEFacturaSincornizadaInstalaci ;
		private bool[] BC000129_n493FEFacturaSincornizadaInstalaci ;
		private short[] BC000129_A344FEFinInterfase ;
		private bool[] BC000129_n344FEFinInterfase ;
		private string[] BC000129_A378FEIDUnico ;
		private bool[] BC000129_n378FEIDUnico ;
		private short[] BC000129_A384FERespuestaConfirmada ;
		private bool[] BC000129_n384FERespuestaConfirmada ;
		private short[] BC000129_A494FECompSolucionado ;
		private bool[] BC000129_n494FECompSolucionado ;
		private short[] BC000129_A495FEIDDocOriginalTipoCFE ;
		private bool[] BC000129_n495FEIDDocOriginalTipoCFE ;
		private string[] BC000129_A496FEIDDocOriginalSerie ;
		private bool[] BC000129_n496FEIDDocOriginalSerie ;
		private int[] BC000129_A497FEIDDocOriginalNro ;
		private bool[] BC000129_n497FEIDDocOriginalNro ;
		private string[] BC000129_A314FEQRImage ;
		private bool[] BC000129_n314FEQRImage ;
		private string[] BC000129_A420FEPDF ;
		private bool[] BC000129_n420FEPDF ;
	}

	/// <summary>
	/// Supplies the cursor definitions used by the DataStoreProvider that facturaelectronica_bc
	/// builds in initialize. Cursor numbers and definition indexes differ: cursor 0 uses def[0],
	/// cursor 26 uses def[1] and cursor 27 uses def[2], so both maps must change together.
	/// </summary>
	public class facturaelectronica_bc__default : DataStoreHelperBase, IDataStoreHelper
	{
		/// <summary>
		/// Returns a 28-slot cursor array so that slot numbers match the numbers passed to
		/// pr_default.execute; slots 1 to 25 stay null.
		/// </summary>
		public ICursor[] getCursors( )
		{
			// Builds the shared definitions on first use; later calls reuse them.
			cursorDefinitions();
			// Sized 28 so that index 27, the highest cursor number registered with buffers in
			// initialize, is valid.
			ICursor[] cursors = new Cursor[28];
			// Cursor 0 checks the company in Empresa and is the one Load0173 executes.
			cursors[0] = new ForEachCursor(def[0]);
			// Cursor 26 takes def[1], the key-existence query executed by GetKey0173, not def[26].
			cursors[26] = new ForEachCursor(def[1]);
			// Cursor 27 takes def[2], the full-row SELECT whose columns must line up with slot 27
			// of the buffer array.
			cursors[27] = new ForEachCursor(def[2]);
			return cursors ;
		}

		/// <summary>
		/// Static, so one set of definitions is shared by every instance and built once.
		/// </summary>
		private static CursorDef[] def;
		/// <summary>
		/// Builds the three cursor definitions with their parameter lists; does nothing after the
		/// first successful run because def is then non-null.
		/// </summary>
		private void cursorDefinitions( )
		{
			// Lazy build guard: definitions are created only while def is still null.
			if ( def == null )
			{
				// One 64-bit integer parameter of 10 digits and 0 decimals, bound to @EmpresaId in
				// the BC00012 SQL.
				Object[] prmBC00012;
				prmBC00012 = new Object[] {
				new ParDef("@EmpresaId",GXType.Int64,10,0)
				};
				// Three parameters in key order, whose values come from GetKey0173: company id,
				// date with size 8, and CFE id.
				Object[] prmBC000128;
				prmBC000128 = new Object[] {
				new ParDef("@EmpresaId",GXType.Int64,10,0) ,
				new ParDef("@FEFechaAlta",GXType.Date,8,0) ,
				new ParDef("@FECabId",GXType.Int64,10,0)
				};
				// Same three key parameters as BC000128, since both queries filter on the full
				// composite key.
				Object[] prmBC000129;
				prmBC000129 = new Object[] {
				new ParDef("@EmpresaId",GXType.Int64,10,0) ,
				new ParDef("@FEFechaAlta",GXType.Date,8,0) ,
				new ParDef("@FECabId",GXType.Int64,10,0)
				};
				// The SQL aliases FEFacturaFechaAlta AS FEFechaAlta and FEFacturaCFEId AS FECabId,
				// so the table columns differ from the attribute names used in code. Each ParDef
				// name matches the placeholder it binds; BC000129 lists every column in the order
				// its buffers are registered in initialize.
				def= new CursorDef[] {
					new CursorDef("BC00012", "SELECT EmpresaId FROM Empresa WHERE EmpresaId = @EmpresaId ",true, GxErrorMask.GX_NOMASK, false, this,prmBC00012,1, GxCacheFrequency.OFF ,true,false )
					,new CursorDef("BC000128", "SELECT EmpresaId, FEFacturaFechaAlta AS FEFechaAlta, FEFacturaCFEId AS FECabId FROM FEFactura WHERE EmpresaId = @EmpresaId AND FEFacturaFechaAlta = @FEFechaAlta AND FEFacturaCFEId = @FECabId ",true, GxErrorMask.GX_NOMASK, false, this,prmBC000128,1, GxCacheFrequency.OFF ,true,false )
					,new CursorDef("BC000129", "SELECT FEQRImageName, FEPDFType, FEQRImageType, FEPDFName, EmpresaId, SobreId, SobreEEId, FEFacturaFechaAlta AS FEFechaAlta, FEFacturaCFEId AS FECabId, FEIDDocTipoCFE, FEIDDocSerie, FEIDDocNro, FEIDDocFchEmis, FEIDDocTipoTraslado, FEIDDocPeriodoDesde, FEIDDocPeriodoHasta, FEIDDocMntBruto, FEIDDocFmaPago, FEIDDocFchVenc, FEIDDocClauVenta, FEIDDocModVenta, FEIDDocViaTransp, FEIDDocInfoAdicionalDoc, FEEMIRUCEmisor, FEEMIRznSoc, FEEMINomComercial, FEEMIGiroEmis, FEEMICorreoEmisor, FEEMIEmiSucursal, FEEMICdgDGISucur, FEEMIDomFiscal, FEEMICiudad, FEEMIDepartamento, FEEMIInfoAdicionalEmisor, FERECTipoDocRecep, FERECCodPaisRecep, FERECDocRecep, FERECRznSocRecep, FERECDirRecep, FERECCiudadRecep, FERECDeptoRecep, FERECPaisRecep, FERECCP, FERECInfoAdicional, FERECLugarDestEnt, FERECCompraId, FETOTTpoMoneda, FETOTTpoCambio, FETOTMntNoGrv, FETOTMntExpoyAsim, FETOTMntImpuestoPerc, FETOTMntIVaenSusp, FETOTMntNetoIvaTasaMin, FETOTMntNetoIVATasaBasica, FETOTMntNetoIVAOtra, FETOTIVATasaMin, FETOTIVATasaBasica, FETOTMntIVATasaMin, FETOTMntIVATasaBasica, FETOTMntIVAOtra, FETOTMntTotal, FETOTMntTotRetenido, FETOTMntTotCredFisc, FETOTCantLinDet, FETOTMontoNF, FETOTMntPagar, FECabTmstFirma, FECabEstadoFactura, FECabAptaResumen, FECabFechaResumen, FECabSuperaTope, FECAEDnro, FECAEHnro, FECAENA, FECAEFA, FECAEFVD, FECFRucEmisor, FECFTipoDocMdte, FECFPais, FECFDocMdte, FECFNombreMdte, FEError, FEXMLFirmadoSinSobre, FEXMLFirmadoSinSobreAdenda, FENroOrdId, FENroOrdIdEE, FEAdenda, FECorreoReceptor, FEHash, FEQRLink, FEEstadoEntreEmpresas, FEFacturaEsExterna, FECorreoReceptorPDF, FECorreoReceptorPDFEnviado, FECorreoReceptorMailMensajeID, FEFacturaIdUnico, FEFacturaSincronizada, FEFacturaSincornizadaInstalaci, FEFinInterfase, FEIDUnico, FERespuestaConfirmada, FECompSolucionado, FEIDDocOriginalTipoCFE, FEIDDocOriginalSerie, FEIDDocOriginalNro, FEQRImage, FEPDF FROM FEFactura WHERE EmpresaId = @EmpresaId AND FEFacturaFechaAlta = @FEFechaAlta AND FEFacturaCFEId = @FECabId ",true, GxErrorMask.GX_NOMASK, false, this,prmBC000129,1, GxCacheFrequency.OFF ,true,false )
				};
			}
		}

	}

}
