namespace QualeMex.Sports
{
    using ZenraVel.Atributos;
    ///<summary>
    ///<para>DTO da consulta de Proc Performance Aluno.</para>
    ///</summary>
    public class ProcPerformanceAlunoAppDTO
    {
        ///<summary>
        ///<para> Propriedade IdAluno.</para>
        ///</summary>
        [CampoApp]
        public int IdAluno { get; set;  }

        ///<summary>
        ///<para> Propriedade Idade.</para>
        ///</summary>
        [CampoApp]
        public int Idade { get; set;  }

        ///<summary>
        ///<para> Propriedade Nome.</para>
        ///</summary>
        [CampoApp]
        public string Nome { get; set;  }

        ///<summary>
        ///<para> Propriedade Foto.</para>
        ///</summary>
        [CampoApp]
        public string Foto { get; set;  }        

        ///<summary>
        ///<para> Propriedade IdTipoIndicadorPerformance.</para>
        ///</summary>
        [CampoApp]
        public int IdTipoIndicadorPerformance { get; set;  }

        ///<summary>
        ///<para> Propriedade IdIndicador.</para>
        ///</summary>
        [CampoApp]
        public int IdIndicador { get; set;  }

        ///<summary>
        ///<para> Propriedade Indicador.</para>
        ///</summary>
        [CampoApp]
        public string Indicador { get; set;  }

        ///<summary>
        ///<para> Propriedade Valor.</para>
        ///</summary>
        [CampoApp]
        public int Valor { get; set;  }

        ///<summary>
        ///<para> Propriedade ObservacaoMedica.</para>
        ///</summary>
        [CampoApp]
        public string ObservacaoMedica { get; set;  }

        ///<summary>
        ///<para> Propriedade Doenca.</para>
        ///</summary>
        [CampoApp]
        public string Doenca { get; set;  }

        ///<summary>
        ///<para> Propriedade NomePerfil.</para>
        ///</summary>
        [CampoApp]
        public string NomePerfil { get; set;  }

        ///<summary>
        ///<para> Propriedade DescricaoPerfil.</para>
        ///</summary>
        [CampoApp]
        public string DescricaoPerfil { get; set;  }
    
        ///<summary>
        ///<para> Propriedade IdTipoQuestionario.</para>
        ///</summary>
        [CampoApp]
        public int IdTipoQuestionario { get; set;  }

        ///<summary>
        ///<para> Propriedade Sulfixo.</para>
        ///</summary>
        [CampoApp]
        public string Sulfixo { get; set;  }

        ///<summary>
        ///<para> Propriedade Descricao.</para>
        ///</summary>
        [CampoApp]
        public string Descricao { get; set;  }
    }
}
