CREATE PROCEDURE [dbo].[SelectAvaliacaoImovelPDF]
    @IdAvaliacaoImovel INT
AS
BEGIN
    -- What the evaluation's PDF shows: its executor and day (dd/mm/yyyy), the address of the
    -- property (the client of its first visit), the evaluation's type (its domain value) and the
    -- form its questionnaires belong to. The model keeps no registration, record, area or
    -- estimated value of a property: those go empty.
    SELECT U.Nome AS Executor, CONVERT(VARCHAR(10), A.DataRealizacao, 103) AS Data,
           COALESCE(E.Logradouro, C.Logradouro, '') AS Logradouro, COALESCE(E.Numero, C.Numero, '') AS Numero,
           COALESCE(E.Complemento, C.Complemento, '') AS Complemento, COALESCE(E.Bairro, C.Bairro, '') AS Bairro,
           COALESCE(E.Cidade, C.Cidade, '') AS Cidade, COALESCE(E.UF, C.UF, '') AS UF, COALESCE(E.CEP, C.CEP, '') AS CEP,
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
    OUTER APPLY (SELECT TOP 1 EN.Logradouro, EN.Numero, EN.Complemento, EN.Bairro, EN.CEP, CI.Nome AS Cidade, ES.UF
                 FROM [dbo].[ClienteEndereco] CE
                 INNER JOIN [dbo].[Endereco] EN ON EN.Id = CE.IdEndereco
                 INNER JOIN [dbo].[Cidade] CI ON CI.Id = EN.IdCidade
                 INNER JOIN [dbo].[Estado] ES ON ES.Id = CI.IdEstado
                 WHERE CE.IdCliente = C.Id AND CE.Ativo = 1
                 ORDER BY CE.Id DESC) E
    WHERE A.Id = @IdAvaliacaoImovel
END
