CREATE PROCEDURE [dbo].[SelectAlunoPorId]
    @Id INT,
    @IdUsuario INT,
    @IdEmpresa INT
AS
BEGIN
    -- One student as the student form shows it: its fields, the names of what it points at, its
    -- school and its active financial guardian.
    SELECT A.Id, A.Ativo, A.DataInclusao, A.DataAtualizacao, A.Nome, A.CPF, A.RG, A.Email,
           A.Telefone, A.Celular, A.DataNascimento, A.Matricula, A.ResponsavelLegal,
           A.ResponsavelFinanceiro, RF.IdResponsavel AS IdResponsavelFinanceiro, A.Foto, A.Login,
           A.NomeCamisa, A.IdEmpresa,
           A.IdSexo, SX.Nome AS Sexo, A.IdReligiao, RE.Nome AS Religiao,
           A.IdPeDominante, PD.Nome AS PeDominante, A.IdColegio, CO.Descricao AS Colegio,
           A.IdTamanhoUniforme, TU.Nome AS TamanhoUniforme, A.IdConvenio, CM.Nome AS Convenio,
           A.IdClubePreferencia, CL.Nome AS ClubePreferencia,
           AC.IdCliente, C.Nome AS Cliente, A.IdTipoAluno, TA.Nome AS TipoAluno,
           A.Idolo, A.AtividadesExtra, ISNULL(A.Competicao, 0) AS Competicao, A.IdCategoriaAluno
    FROM [dbo].[Aluno] A
    LEFT JOIN [dbo].[Valor] SX ON SX.Id = A.IdSexo
    LEFT JOIN [dbo].[Religiao] RE ON RE.Id = A.IdReligiao
    LEFT JOIN [dbo].[Valor] PD ON PD.Id = A.IdPeDominante
    LEFT JOIN [dbo].[Colegio] CO ON CO.Id = A.IdColegio
    LEFT JOIN [dbo].[TamanhoUniforme] TU ON TU.Id = A.IdTamanhoUniforme
    LEFT JOIN [dbo].[ConvenioMedico] CM ON CM.Id = A.IdConvenio
    LEFT JOIN [dbo].[Clube] CL ON CL.Id = A.IdClubePreferencia
    LEFT JOIN [dbo].[Valor] TA ON TA.Id = A.IdTipoAluno
    OUTER APPLY (SELECT TOP 1 X.IdCliente FROM [dbo].[AlunoCliente] X
                 WHERE X.IdAluno = A.Id AND X.Ativo = 1 ORDER BY X.Id DESC) AC
    LEFT JOIN [dbo].[Cliente] C ON C.Id = AC.IdCliente
    OUTER APPLY (SELECT TOP 1 X.IdResponsavel FROM [dbo].[ResponsavelAluno] X
                 WHERE X.IdAluno = A.Id AND X.Ativo = 1 ORDER BY X.Id DESC) RF
    WHERE A.Id = @Id AND A.IdEmpresa = @IdEmpresa
END
