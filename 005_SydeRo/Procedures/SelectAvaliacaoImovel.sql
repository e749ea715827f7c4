CREATE PROCEDURE [dbo].[SelectAvaliacaoImovel]
    @IdEmpresa INT,
    @IdUsuario INT
AS
BEGIN
    -- The company's active property evaluations that the user made, newest first: the property
    -- (the client of its first visit), the type, the status and the PDFs (signed or not).
    SELECT A.Id AS IdAvaliacaoImovel, ISNULL(AC.IdCliente, 0) AS IdCliente, A.IdTipoAvaliacaoImovel,
           A.IdStatusAvaliacaoImovel, A.PDFAvaliacao, A.PDFAvaliacaoAssinado
    FROM [dbo].[AvaliacaoImovel] A
    LEFT JOIN [dbo].[AvaliacaoImovelCliente] AC ON AC.Id = (SELECT MIN(X.Id) FROM [dbo].[AvaliacaoImovelCliente] X WHERE X.IdAvaliacaoImovel = A.Id AND X.Ativo = 1)
    WHERE A.IdEmpresa = @IdEmpresa
      AND A.IdExecutor = @IdUsuario
      AND A.Ativo = 1
    ORDER BY A.DataRealizacao DESC, A.Id DESC
END
