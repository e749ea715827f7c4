CREATE PROCEDURE [dbo].[SelectAvaliacaoImovelPDF]
    @IdAvaliacaoImovel INT
AS
BEGIN
    -- What the evaluation's PDF shows: its executor and day (dd/mm/yyyy), the address of the
    -- property (the client of its first visit), the evaluation's type (its domain value) and the
    -- form its questionnaires belong to. The model keeps no registration, record, area or
    -- estimated value of a property: those go empty.
    SELECT U.Nome AS Executor, CONVERT(VARCHAR(10), A.DataRealizacao, 103) AS Data,
           ISNULL(C.Logradouro, '') AS Logradouro, ISNULL(C.Numero, '') AS Numero, ISNULL(C.Complemento, '') AS Complemento,
           ISNULL(C.Bairro, '') AS Bairro, ISNULL(C.Cidade, '') AS Cidade, ISNULL(C.UF, '') AS UF, ISNULL(C.CEP, '') AS CEP,
           ISNULL(T.Nome, '') AS Tipo, '' AS Matricula, '' AS Registro, '' AS Area, '' AS ValorEstimado,
           ISNULL((SELECT TOP 1 F.Nome FROM [dbo].[AvaliacaoImovelClienteQuestionario] AQ
                   INNER JOIN [dbo].[Questionario] Q ON Q.Id = AQ.IdQuestionario
                   INNER JOIN [dbo].[Formulario] F ON F.Id = Q.IdFormulario
                   WHERE AQ.IdAvaliacaoImovel = A.Id AND AQ.Ativo = 1
                   ORDER BY AQ.Id), '') AS Formulario
    FROM [dbo].[AvaliacaoImovel] A
    INNER JOIN [dbo].[Usuario] U ON U.Id = A.IdExecutor
    LEFT JOIN [dbo].[Valor] T ON T.Id = A.IdTipoAvaliacaoImovel
    LEFT JOIN [dbo].[AvaliacaoImovelCliente] AC ON AC.Id = (SELECT MIN(X.Id) FROM [dbo].[AvaliacaoImovelCliente] X WHERE X.IdAvaliacaoImovel = A.Id AND X.Ativo = 1)
    LEFT JOIN [dbo].[Cliente] C ON C.Id = AC.IdCliente
    WHERE A.Id = @IdAvaliacaoImovel
END
