CREATE PROCEDURE [dbo].[SelectBuscaAtendimentoApp]
    @IdEmpresa INT,
    @IdFormulario INT,
    @Busca NVARCHAR(200) = NULL
AS
BEGIN
    -- The company's registered people whose name or document contains @Busca (NULL finds all),
    -- one row per answer given in their attendances to the questionnaires of @IdFormulario: the
    -- form's name and description as title, the person, the questionnaire and the answer, with
    -- the answer's Correta flag as Liberado.
    SELECT AC.Id AS IdAtendimentoCadastro, F.Nome AS Titulo, F.Descricao, AC.Nome, AC.Documento,
           Q.Id AS IdQuestionario, Q.Nome AS Questionario, AD.Resposta, AD.Correta AS Liberado
    FROM [dbo].[AtendimentoCadastro] AC
    INNER JOIN [dbo].[Atendimento] A ON A.IdAtendimentoCadastro = AC.Id AND A.Ativo = 1
    INNER JOIN [dbo].[AtendimentoDetalhe] AD ON AD.IdAtendimento = A.Id AND AD.Ativo = 1
    INNER JOIN [dbo].[Questionario] Q ON Q.Id = AD.IdQuestionario
    INNER JOIN [dbo].[Formulario] F ON F.Id = Q.IdFormulario
    WHERE AC.IdEmpresa = @IdEmpresa
      AND AC.Ativo = 1
      AND F.Id = @IdFormulario
      AND (@Busca IS NULL OR AC.Nome LIKE '%' + @Busca + '%' OR AC.Documento LIKE '%' + @Busca + '%')
    ORDER BY AC.Nome, AC.Id, Q.Ordem, AD.Id
END
