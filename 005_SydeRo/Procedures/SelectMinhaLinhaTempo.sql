CREATE PROCEDURE [dbo].[SelectMinhaLinhaTempo]
    @IdUsuario INT,
    @ProximoRegistro INT
AS
BEGIN
    -- One page of ten of the user's evaluations, newest first, from row @ProximoRegistro (0 is
    -- the first): the feature type and sub-feature, the feature's name and the date.
    SELECT A.Id AS IdAvaliacao, A.IdTipoAvaliacao AS IdTipoFuncionalidade, A.IdTipoSubFuncionalidade AS IdSubFuncionalidade,
           V.Nome, A.DataRealizacao AS Data
    FROM [dbo].[Avaliacao] A
    LEFT JOIN [dbo].[Valor] V ON V.Id = A.IdTipoAvaliacao
    WHERE A.IdExecutor = @IdUsuario
      AND A.Ativo = 1
    ORDER BY A.DataRealizacao DESC, A.Id DESC
    OFFSET @ProximoRegistro ROWS FETCH NEXT 10 ROWS ONLY
END
