#pragma warning disable 1591

namespace PGPWebmail.Models {
	
	#region Entities
	
	/// <summary>
	/// There are no comments for PGPWebmail.Models.Email in the schema.
	/// </summary>
	[global::System.Serializable()]
	[global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
	[global::System.Data.Entity.Core.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="PGPWebmailDbModel", Name="Email")]
	public partial class Email : global::System.Data.Entity.Core.Objects.DataClasses.EntityObject
	{
		#region Factory Method
		
		/// <summary>
		/// Create a new Email object.
		/// </summary>
		/// <param name="emailId">Initial value of the EmailId property.</param>
		/// <param name="fecha">Initial value of the fecha property.</param>
		/// <param name="bandejaBandejaId">Initial value of the BandejaBandejaId property.</param>
		public static Email CreateEmail(global::System.Int64 emailId, global::System.DateTime fecha, global::System.Int32 bandejaBandejaId)
		{
			Email email = new Email();
			email.EmailId = emailId;
			email.fecha = fecha;
			email.BandejaBandejaId = bandejaBandejaId;
			return email;
		}
		#endregion
		#region Primitive Properties
		
		/// <summary>
		/// There are no comments for EmailId in the schema.
		/// </summary>
		[global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public long EmailId
		{
			get
			{
				return _EmailId;
			}
			set
			{
				if (_EmailId != value)
				{
					OnEmailIdChanging(value);
					ReportPropertyChanging("EmailId");
					_EmailId = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
					ReportPropertyChanged("EmailId");
					OnEmailIdChanged();
				}
			}
		}
		private long _EmailId;
		private global::System.DateTime _fecha;
		private string _asunto;
		private string _cuerpo;
		/// <summary>
		/// There are no comments for fecha in the schema.
		/// </summary>
		[global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public global::System.DateTime fecha
		{
			get
			{
				return _fecha;
			}
			set
			{
				OnfechaChanging(value);
				ReportPropertyChanging("fecha");
				_fecha = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
				ReportPropertyChanged("fecha");
				OnfechaChanged();
			}
		}
		
		/// <summary>
		/// There are no comments for asunto in the schema.
		/// </summary>
		[global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public string asunto
		{
			get
			{
				return _asunto;
			}
			set
			{
				OnasuntoChanging(value);
				ReportPropertyChanging("asunto");
				_asunto = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
				ReportPropertyChanged("asunto");
				OnasuntoChanged();
			}
		}
		
		/// <summary>
		/// There are no comments for cuerpo in the schema.
		/// </summary>
		[global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public string cuerpo
		{
			get
			{
				return _cuerpo;
			}
			set
			{
				OncuerpoChanging(value);
				ReportPropertyChanging("cuerpo");
				_cuerpo = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
				ReportPropertyChanged("cuerpo");
				OncuerpoChanged();
			}
		}
		private int _BandejaBandejaId;
		
		/// <summary>
		/// There are no comments for BandejaBandejaId in the schema.
		/// </summary>
		[global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public int BandejaBandejaId
		{
			get
			{
				return _BandejaBandejaId;
			}
			set
			{
				OnBandejaBandejaIdChanging(value);
				ReportPropertyChanging("BandejaBandejaId");
				_BandejaBandejaId = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
				ReportPropertyChanged("BandejaBandejaId");
				OnBandejaBandejaIdChanged();
			}
		}
		private global::System.Nullable<int> _EmailAddrEmailAddrId;
		
		/// <summary>
		/// There are no comments for EmailAddrEmailAddrId in the schema.
		/// </summary>
		[global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public global::System.Nullable<int> EmailAddrEmailAddrId
		{
			get
			{
				return _EmailAddrEmailAddrId;
			}
			set
			{
				OnEmailAddrEmailAddrIdChanging(value);
				ReportPropertyChanging("EmailAddrEmailAddrId");
				_EmailAddrEmailAddrId = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
				ReportPropertyChanged("EmailAddrEmailAddrId");
				OnEmailAddrEmailAddrIdChanged();
			}
		}

		#endregion
		#region Extensibility Method Definitions

		partial void OnEmailIdChanging(long value);
		partial void OnEmailIdChanged();
		partial void OnfechaChanging(global::System.DateTime value);
		partial void OnfechaChanged();
		partial void OnasuntoChanging(string value);
		partial void OnasuntoChanged();
		partial void OncuerpoChanging(string value);
		partial void OncuerpoChanged();
		partial void OnBandejaBandejaIdChanging(int value);
		partial void OnBandejaBandejaIdChanged();
		partial void OnEmailAddrEmailAddrIdChanging(global::System.Nullable<int> value);
		partial void OnEmailAddrEmailAddrIdChanged();

		#endregion
		#region Navigation Properties
		
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnoreAttribute()]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.Data.Entity.Core.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("PGPWebmailDbModel", "FicheroAdjuntoEmail", "FicheroAdjunto")]
		[global::System.Xml.Serialization.SoapIgnoreAttribute()]
		public global::System.Data.Entity.Core.Objects.DataClasses.EntityCollection<FicheroAdjunto> adjuntos
		{
			get
			{
				return ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<FicheroAdjunto>("PGPWebmailDbModel.FicheroAdjuntoEmail", "FicheroAdjunto");
			}
			set
			{
				if ((value != null))
				{
					((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<FicheroAdjunto>("PGPWebmailDbModel.FicheroAdjuntoEmail", "FicheroAdjunto", value);
				}
			}
		}
		
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnoreAttribute()]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.Data.Entity.Core.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("PGPWebmailDbModel", "Para", "EmailAddr")]
		[global::System.Xml.Serialization.SoapIgnoreAttribute()]
		public global::System.Data.Entity.Core.Objects.DataClasses.EntityCollection<EmailAddr> para
		{
			get
			{
				return ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<EmailAddr>("PGPWebmailDbModel.Para", "EmailAddr");
			}
			set
			{
				if ((value != null))
				{
					((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<EmailAddr>("PGPWebmailDbModel.Para", "EmailAddr", value);
				}
			}
		}
		
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnoreAttribute()]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.Data.Entity.Core.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("PGPWebmailDbModel", "Copia", "EmailAddr")]
		[global::System.Xml.Serialization.SoapIgnoreAttribute()]
		public global::System.Data.Entity.Core.Objects.DataClasses.EntityCollection<EmailAddr> copia
		{
			get
			{
				return ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<EmailAddr>("PGPWebmailDbModel.Copia", "EmailAddr");
			}
			set
			{
				if ((value != null))
				{
					((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<EmailAddr>("PGPWebmailDbModel.Copia", "EmailAddr", value);
				}
			}
		}
		
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnoreAttribute()]
		[global::System.Data.Entity.Core.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("PGPWebmailDbModel", "CopiaOculta", "EmailAddr")]
		[global::System.Xml.Serialization.SoapIgnoreAttribute()]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public global::System.Data.Entity.Core.Objects.DataClasses.EntityCollection<EmailAddr> copiaOculta
		{
			get
			{
				return ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<EmailAddr>("PGPWebmailDbModel.CopiaOculta", "EmailAddr");
			}
			set
			{
				if ((value != null))
				{
					((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<EmailAddr>("PGPWebmailDbModel.CopiaOculta", "EmailAddr", value);
				}
			}
		}
		
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnoreAttribute()]
		[global::System.Xml.Serialization.SoapIgnoreAttribute()]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.Data.Entity.Core.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("PGPWebmailDbModel", "BandejaEmail", "Bandeja")]
		public Bandeja bandeja
		{
			get
			{
				return ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Bandeja>("PGPWebmailDbModel.BandejaEmail", "Bandeja").Value;
			}
			set
			{
				((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Bandeja>("PGPWebmailDbModel.BandejaEmail", "Bandeja").Value = value;
			}
		}
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.ComponentModel.BrowsableAttribute(false)]
		public global::System.Data.Entity.Core.Objects.DataClasses.EntityReference<Bandeja> bandejaReference
		{
			get
			{
				return ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Bandeja>("PGPWebmailDbModel.BandejaEmail", "Bandeja");
			}
			set
			{
				if ((value != null))
				{
					((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Bandeja>("PGPWebmailDbModel.BandejaEmail", "Bandeja", value);
				}
			}
		}
		
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnoreAttribute()]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.Data.Entity.Core.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("PGPWebmailDbModel", "EmailEmailAddr", "EmailAddr")]
		[global::System.Xml.Serialization.SoapIgnoreAttribute()]
		public EmailAddr remite
		{
			get
			{
				return ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<EmailAddr>("PGPWebmailDbModel.EmailEmailAddr", "EmailAddr").Value;
			}
			set
			{
				((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<EmailAddr>("PGPWebmailDbModel.EmailEmailAddr", "EmailAddr").Value = value;
			}
		}
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.ComponentModel.BrowsableAttribute(false)]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public global::System.Data.Entity.Core.Objects.DataClasses.EntityReference<EmailAddr> remiteReference
		{
			get
			{
				return ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<EmailAddr>("PGPWebmailDbModel.EmailEmailAddr", "EmailAddr");
			}
			set
			{
				if ((value != null))
				{
					((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<EmailAddr>("PGPWebmailDbModel.EmailEmailAddr", "EmailAddr", value);
				}
			}
		}

		#endregion

        #region Miembros añadidos a mano

        public string strPara { get; set; }
        public string strCopia { get; set; }
        public string strCopiaOculta { get; set; }
        public string pgptext { get; set; }
        public string pgpfirma { get; set; }
        public bool firmavalida { get; set; }
        public string popupError { get; set; }

        private int _PaginationPage=0;
        public int PaginationPage
        {
            get { return _PaginationPage; }
            set { _PaginationPage = value; }
        }

        public string GenerarFicheroMIME()
        {
            string mime = "";

            Pop3.RxMailMessage rxmail= (Pop3.RxMailMessage)this;

            string path = System.Web.Hosting.HostingEnvironment.ApplicationPhysicalPath.TrimEnd('\\','/') +"\\MIME";
            if (!System.IO.Directory.Exists(path))
               System.IO.Directory.CreateDirectory(path);

            string filepath = path + "\\" + this.EmailId.ToString() + ".eml";

            rxmail.Save(filepath);

            //Leer el fichero y ver desde donde empezar
            using (System.IO.StreamReader sr = System.IO.File.OpenText(filepath))
            {
                mime = sr.ReadToEnd();
            }
            int index = mime.IndexOf("Content-Type: multipart/mixed");
            if (index == -1)
                index = 0;

            //escribir el fichero desde ese punto
            using (System.IO.StreamWriter sw = new System.IO.StreamWriter(filepath,false))
            {
                sw.Write(mime.Substring(index));
            }

            return filepath;
        }

        public void actualizaDesdeColecciones()
        {
            this.strPara = "";
            foreach (EmailAddr dir in para)
            {
                this.strPara += dir.direccion + ", ";
            }
            this.strPara = this.strPara.TrimEnd(',', ' ');


            this.strCopia = "";
            foreach (EmailAddr dir in copia)
            {
                this.strCopia += dir.direccion + ", ";
            }
            this.strCopia = this.strCopia.TrimEnd(',', ' ');



            this.strCopiaOculta = "";
            foreach (EmailAddr dir in copiaOculta)
            {
                this.strCopiaOculta += dir.direccion + ", ";
            }
            this.strCopiaOculta = this.strCopiaOculta.TrimEnd(',', ' ');

        }
    #endregion 
	}
	
	/// <summary>
	/// There are no comments for PGPWebmail.Models.EmailAddr in the schema.
	/// </summary>
	/// <purpose>
	/// Contiene direcciones de correo electrónico. Las utilizan las tablas Para, Cpia y CopiaOculta, así como Email.
	/// </purpose>
	[global::System.Serializable()]
	[global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
	[global::System.Data.Entity.Core.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="PGPWebmailDbModel", Name="EmailAddr")]
	public partial class EmailAddr : global::System.Data.Entity.Core.Objects.DataClasses.EntityObject
	{
		#region Factory Method
		
		/// <summary>
		/// Create a new EmailAddr object.
		/// </summary>
		/// <param name="emailAddrId">Initial value of the EmailAddrId property.</param>
		/// <param name="direccion">Initial value of the direccion property.</param>
		public static EmailAddr CreateEmailAddr(global::System.Int32 emailAddrId, global::System.String direccion)
		{
			EmailAddr emailAddr = new EmailAddr();
			emailAddr.EmailAddrId = emailAddrId;
			emailAddr.direccion = direccion;
			return emailAddr;
		}
		#endregion
		#region Primitive Properties
		
		/// <summary>
		/// There are no comments for EmailAddrId in the schema.
		/// </summary>
		[global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public global::System.Int32 EmailAddrId
		{
			get
			{
				return _EmailAddrId;
			}
			set
			{
				if (_EmailAddrId != value)
				{
					OnEmailAddrIdChanging(value);
					ReportPropertyChanging("EmailAddrId");
					_EmailAddrId = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
					ReportPropertyChanged("EmailAddrId");
					OnEmailAddrIdChanged();
				}
			}
		}
		private global::System.Int32 _EmailAddrId;
		private global::System.String _direccion;
		/// <summary>
		/// There are no comments for direccion in the schema.
		/// </summary>
		[global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public global::System.String direccion
		{
			get
			{
				return _direccion;
			}
			set
			{
				OndireccionChanging(value);
				ReportPropertyChanging("direccion");
				_direccion = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
				ReportPropertyChanged("direccion");
				OndireccionChanged();
			}
		}

		#endregion
		#region Extensibility Method Definitions

		partial void OnEmailAddrIdChanging(global::System.Int32 value);
		partial void OnEmailAddrIdChanged();
		partial void OndireccionChanging(global::System.String value);
		partial void OndireccionChanged();

		#endregion
		#region Navigation Properties
		
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnoreAttribute()]
		[global::System.Xml.Serialization.SoapIgnoreAttribute()]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.Data.Entity.Core.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("PGPWebmailDbModel", "EmailAddrCuentaCorreo", "CuentaCorreo")]
		public CuentaCorreo cuentaCorreo
		{
			get
			{
				return ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<CuentaCorreo>("PGPWebmailDbModel.EmailAddrCuentaCorreo", "CuentaCorreo").Value;
			}
			set
			{
				((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<CuentaCorreo>("PGPWebmailDbModel.EmailAddrCuentaCorreo", "CuentaCorreo").Value = value;
			}
		}
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.ComponentModel.BrowsableAttribute(false)]
		public global::System.Data.Entity.Core.Objects.DataClasses.EntityReference<CuentaCorreo> cuentaCorreoReference
		{
			get
			{
				return ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<CuentaCorreo>("PGPWebmailDbModel.EmailAddrCuentaCorreo", "CuentaCorreo");
			}
			set
			{
				if ((value != null))
				{
					((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<CuentaCorreo>("PGPWebmailDbModel.EmailAddrCuentaCorreo", "CuentaCorreo", value);
				}
			}
		}
		
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnoreAttribute()]
		[global::System.Xml.Serialization.SoapIgnoreAttribute()]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.Data.Entity.Core.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("PGPWebmailDbModel", "EmailAddrClavePGP", "ClavePGP")]
		public ClavePGP clavePGP
		{
			get
			{
				return ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<ClavePGP>("PGPWebmailDbModel.EmailAddrClavePGP", "ClavePGP").Value;
			}
			set
			{
				((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<ClavePGP>("PGPWebmailDbModel.EmailAddrClavePGP", "ClavePGP").Value = value;
			}
		}
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.ComponentModel.BrowsableAttribute(false)]
		public global::System.Data.Entity.Core.Objects.DataClasses.EntityReference<ClavePGP> clavePGPReference
		{
			get
			{
				return ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<ClavePGP>("PGPWebmailDbModel.EmailAddrClavePGP", "ClavePGP");
			}
			set
			{
				if ((value != null))
				{
					((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<ClavePGP>("PGPWebmailDbModel.EmailAddrClavePGP", "ClavePGP", value);
				}
			}
		}

		#endregion
	}
	
	/// <summary>
	/// There are no comments for PGPWebmail.Models.FicheroAdjunto in the schema.
	/// </summary>
	/// <purpose>
	/// Ficheros adjuntos a los mensajes de correo electrónico.
	/// </purpose>
	[global::System.Serializable()]
	[global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
	[global::System.Data.Entity.Core.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="PGPWebmailDbModel", Name="FicheroAdjunto")]
	public partial class FicheroAdjunto : global::System.Data.Entity.Core.Objects.DataClasses.EntityObject
	{
		#region Factory Method
		
		/// <summary>
		/// Create a new FicheroAdjunto object.
		/// </summary>
		/// <param name="adjuntoId">Initial value of the AdjuntoId property.</param>
		/// <param name="ruta">Initial value of the ruta property.</param>
		public static FicheroAdjunto CreateFicheroAdjunto(global::System.Int32 adjuntoId, global::System.String ruta)
		{
			FicheroAdjunto ficheroAdjunto = new FicheroAdjunto();
			ficheroAdjunto.AdjuntoId = adjuntoId;
			ficheroAdjunto.ruta = ruta;
			return ficheroAdjunto;
		}
		#endregion
		#region Primitive Properties
		
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public global::System.Int32 AdjuntoId
		{
			get
			{
				return _AdjuntoId;
			}
			set
			{
				if (_AdjuntoId != value)
				{
					OnAdjuntoIdChanging(value);
					ReportPropertyChanging("AdjuntoId");
					_AdjuntoId = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
					ReportPropertyChanged("AdjuntoId");
					OnAdjuntoIdChanged();
				}
			}
		}
		private global::System.Int32 _AdjuntoId;
		private global::System.String _ruta;
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public global::System.String ruta
		{
			get
			{
				return _ruta;
			}
			set
			{
				OnrutaChanging(value);
				ReportPropertyChanging("ruta");
				_ruta = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
				ReportPropertyChanged("ruta");
				OnrutaChanged();
			}
		}
		private global::System.Nullable<global::System.Guid> _guid;
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public global::System.Nullable<global::System.Guid> guid
		{
			get
			{
				return _guid;
			}
			set
			{
				OnguidChanging(value);
				ReportPropertyChanging("guid");
				_guid = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
				ReportPropertyChanged("guid");
				OnguidChanged();
			}
		}
		private string _nombre;
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public string nombre
		{
			get
			{
				return _nombre;
			}
			set
			{
				OnnombreChanging(value);
				ReportPropertyChanging("nombre");
				_nombre = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
				ReportPropertyChanged("nombre");
				OnnombreChanged();
			}
		}
		private string _contentType;
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public string contentType
		{
			get
			{
				return _contentType;
			}
			set
			{
				OncontentTypeChanging(value);
				ReportPropertyChanging("contentType");
				_contentType = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
				ReportPropertyChanged("contentType");
				OncontentTypeChanged();
			}
		}

		#endregion
		#region Extensibility Method Definitions

		partial void OnAdjuntoIdChanging(global::System.Int32 value);
		partial void OnAdjuntoIdChanged();
		partial void OnrutaChanging(global::System.String value);
		partial void OnrutaChanged();
		partial void OnguidChanging(global::System.Nullable<global::System.Guid> value);
		partial void OnguidChanged();
		partial void OnnombreChanging(string value);
		partial void OnnombreChanged();
		partial void OncontentTypeChanging(string value);
		partial void OncontentTypeChanged();

		#endregion
		#region Navigation Properties
		
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Xml.Serialization.SoapIgnoreAttribute()]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.Xml.Serialization.XmlIgnoreAttribute()]
		[global::System.Data.Entity.Core.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("PGPWebmailDbModel", "FicheroAdjuntoEmail", "Email")]
		public Email email
		{
			get
			{
				return ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Email>("PGPWebmailDbModel.FicheroAdjuntoEmail", "Email").Value;
			}
			set
			{
				((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Email>("PGPWebmailDbModel.FicheroAdjuntoEmail", "Email").Value = value;
			}
		}
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.ComponentModel.BrowsableAttribute(false)]
		public global::System.Data.Entity.Core.Objects.DataClasses.EntityReference<Email> emailReference
		{
			get
			{
				return ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Email>("PGPWebmailDbModel.FicheroAdjuntoEmail", "Email");
			}
			set
			{
				if ((value != null))
				{
					((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Email>("PGPWebmailDbModel.FicheroAdjuntoEmail", "Email", value);
				}
			}
		}

		#endregion
	}
	
	/// <summary>
	/// There are no comments for PGPWebmail.Models.SMTPServer in the schema.
	/// </summary>
	/// <purpose>
	/// Servidor SMTP por el que se envían los mensajes de correo electrónico.
	/// </purpose>
	[global::System.Serializable()]
	[global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
	[global::System.Data.Entity.Core.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="PGPWebmailDbModel", Name="SMTPServer")]
	public partial class SMTPServer : global::System.Data.Entity.Core.Objects.DataClasses.EntityObject
	{
		#region Factory Method
		
		/// <summary>
		/// Create a new SMTPServer object.
		/// </summary>
		/// <param name="sMTPId">Initial value of the SMTPId property.</param>
		/// <param name="host">Initial value of the host property.</param>
		public static SMTPServer CreateSMTPServer(global::System.Int32 sMTPId, global::System.String host)
		{
			SMTPServer sMTPServer = new SMTPServer();
			sMTPServer.SMTPId = sMTPId;
			sMTPServer.host = host;
			return sMTPServer;
		}
		#endregion
		#region Primitive Properties
		
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public global::System.Int32 SMTPId
		{
			get
			{
				return _SMTPId;
			}
			set
			{
				if (_SMTPId != value)
				{
					OnSMTPIdChanging(value);
					ReportPropertyChanging("SMTPId");
					_SMTPId = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
					ReportPropertyChanged("SMTPId");
					OnSMTPIdChanged();
				}
			}
		}
		private global::System.Int32 _SMTPId;
		private global::System.String _host;
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public global::System.String host
		{
			get
			{
				return _host;
			}
			set
			{
				OnhostChanging(value);
				ReportPropertyChanging("host");
				_host = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
				ReportPropertyChanged("host");
				OnhostChanged();
			}
		}
		private global::System.Int32 _puerto = 25;
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public global::System.Int32 puerto
		{
			get
			{
				return _puerto;
			}
			set
			{
				OnpuertoChanging(value);
				ReportPropertyChanging("puerto");
				_puerto = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
				ReportPropertyChanged("puerto");
				OnpuertoChanged();
			}
		}
		private global::System.Boolean _requiereAutenticacion = false;
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public global::System.Boolean requiereAutenticacion
		{
			get
			{
				return _requiereAutenticacion;
			}
			set
			{
				OnrequiereAutenticacionChanging(value);
				ReportPropertyChanging("requiereAutenticacion");
				_requiereAutenticacion = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
				ReportPropertyChanged("requiereAutenticacion");
				OnrequiereAutenticacionChanged();
			}
		}
		private global::System.Boolean _requiereSSL = false;
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public global::System.Boolean requiereSSL
		{
			get
			{
				return _requiereSSL;
			}
			set
			{
				OnrequiereSSLChanging(value);
				ReportPropertyChanging("requiereSSL");
				_requiereSSL = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value);
				ReportPropertyChanged("requiereSSL");
				OnrequiereSSLChanged();
			}
		}

		#endregion
		#region Extensibility Method Definitions

		partial void OnSMTPIdChanging(global::System.Int32 value);
		partial void OnSMTPIdChanged();
		partial void OnhostChanging(global::System.String value);
		partial void OnhostChanged();
		partial void OnpuertoChanging(global::System.Int32 value);
		partial void OnpuertoChanged();
		partial void OnrequiereAutenticacionChanging(global::System.Boolean value);
		partial void OnrequiereAutenticacionChanged();
		partial void OnrequiereSSLChanging(global::System.Boolean value);
		partial void OnrequiereSSLChanged();

		#endregion
		#region Navigation Properties
		
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnoreAttribute()]
		[global::System.Xml.Serialization.SoapIgnoreAttribute()]
		[global::System.Data.Entity.Core.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("PGPWebmailDbModel", "SMTPServerCuentaCorreo", "CuentaCorreo")]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public CuentaCorreo cuenta
		{
			get
			{
				return ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<CuentaCorreo>("PGPWebmailDbModel.SMTPServerCuentaCorreo", "CuentaCorreo").Value;
			}
			set
			{
				((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<CuentaCorreo>("PGPWebmailDbModel.SMTPServerCuentaCorreo", "CuentaCorreo").Value = value;
			}
		}
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		[global::System.ComponentModel.BrowsableAttribute(false)]
		public global::System.Data.Entity.Core.Objects.DataClasses.EntityReference<CuentaCorreo> cuentaReference
		{
			get
			{
				return ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<CuentaCorreo>("PGPWebmailDbModel.SMTPServerCuentaCorreo", "CuentaCorreo");
			}
			set
			{
				if ((value != null))
				{
					((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<CuentaCorreo>("PGPWebmailDbModel.SMTPServerCuentaCorreo", "CuentaCorreo", value);
				}
			}
		}

		#endregion

        #region Miembros añadidos a mano

        /// <summary>
        /// Envía un mail por SMTP.  
        /// </summary>
        /// <param name="mail">Mail a enviar</param>
        /// <returns>True si envía el email correctamente, false si no</returns>
        public bool enviar( Email mail)
        {
            Pop3.RxMailMessage rxMail = (Pop3.RxMailMessage)mail;
            System.Net.Mail.SmtpClient smtpClient = null;

            try
            {
                smtpClient = new System.Net.Mail.SmtpClient(host, puerto);

                if (requiereSSL)
                {
                    smtpClient.EnableSsl = true;
                }

                if (requiereAutenticacion)
                {
                    smtpClient.UseDefaultCredentials = false;
                    string username = cuenta.usuario;
                    string pass = MetodosDeExtension.Desofuscar(cuenta.contrasena, username);
                    smtpClient.Credentials = new System.Net.NetworkCredential(username, pass);
                }
            }
            catch
            {
                return false;
            }

            try
            {
                using (smtpClient)
                    smtpClient.Send(rxMail);
            }
            catch
            {
                return false;
            }

            return true;
        }


        #endregion


    }

    #endregion

}
#pragma warning restore 1591
