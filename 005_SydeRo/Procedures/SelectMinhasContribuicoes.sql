CREATE PROCEDURE [dbo].[SelectMinhasContribuicoes]
    @IdUsuario INT,
    @ProximoRegistro INT
AS
BEGIN
    -- One page of ten of the user's "Diz aí" contributions (evaluations of feature type 903),
    -- newest first, from row @ProximoRegistro (0 is the first): about a client (type 2500, the
    -- client's name) or else about a user (type 2501, the evaluated user's name), with the
    -- observation and the date.
    SELECT CASE WHEN C.Id IS NOT NULL THEN 2500 ELSE 2501 END AS IdTipoContribuicao,
           ISNULL(C.Nome, U.Nome) AS Nome, A.Observacao, A.DataRealizacao AS Data
    FROM [dbo].[Avaliacao] A
    LEFT JOIN [dbo].[AvaliacaoCliente] AC ON AC.IdAvaliacao = A.Id AND AC.Ativo = 1
    LEFT JOIN [dbo].[Cliente] C ON C.Id = AC.IdCliente
    LEFT JOIN [dbo].[Usuario] U ON U.Id = A.IdAvaliado
    WHERE A.IdExecutor = @IdUsuario
      AND A.IdTipoAvaliacao = 903
      AND A.Ativo = 1
    ORDER BY A.DataRealizacao DESC, A.Id DESC
    OFFSET @ProximoRegistro ROWS FETCH NEXT 10 ROWS ONLY
END
