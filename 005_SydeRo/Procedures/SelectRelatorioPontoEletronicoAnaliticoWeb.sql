CREATE PROCEDURE [dbo].[SelectRelatorioPontoEletronicoAnaliticoWeb]
    @IdUsuario INT,
    @IdEmpresa INT,
    @IdDiretoria VARCHAR(MAX) = NULL,
    @IdRegional VARCHAR(MAX) = NULL,
    @IdFilial VARCHAR(MAX) = NULL,
    @IdPromotor VARCHAR(MAX) = NULL,
    @DataInicio DATETIME,
    @DataTermino DATETIME
AS
BEGIN
    -- Every stop of the company's users' app trips in the period: the note, the place, its hour,
    -- status, position and observation, narrowed by the user's current directorate, regional and
    -- branch and the promoter list (an empty list: all); by day, user and hour.
    SELECT CONVERT(VARCHAR(10), CONVERT(DATE, D.DataReferencia, 112), 103) AS Data, U.Nome AS Usuario, TA.Nome AS Apontamento, TL.Nome AS Local,
           L.Hora, ST.Nome AS Status, L.Latitude, L.Longitude, L.Observacao
    FROM [dbo].[Deslocamento] D
    INNER JOIN [dbo].[Usuario] U ON U.Id = D.IdUsuario
    INNER JOIN [dbo].[LocalIntermediario] L ON L.IdDeslocamento = D.Id AND L.Ativo = 1
    LEFT JOIN [dbo].[Valor] TA ON TA.Id = L.IdTipoApontamento
    LEFT JOIN [dbo].[Valor] TL ON TL.Id = L.IdTipoLocalIntermediario
    LEFT JOIN [dbo].[Valor] ST ON ST.Id = L.IdStatusLocalIntermediario
    WHERE D.Ativo = 1 AND U.IdEmpresa = @IdEmpresa AND D.DataReferencia BETWEEN CONVERT(VARCHAR(8), @DataInicio, 112) AND CONVERT(VARCHAR(8), @DataTermino, 112)
      AND (ISNULL(@IdDiretoria, '') = '' OR EXISTS (SELECT 1 FROM [dbo].[UsuarioDiretoria] L WHERE L.IdUsuario = D.IdUsuario AND L.Ativo = 1 AND L.DataFim IS NULL
          AND CHARINDEX(',' + CAST(L.IdDiretoria AS VARCHAR(10)) + ',', ',' + @IdDiretoria + ',') > 0))
      AND (ISNULL(@IdRegional, '') = '' OR EXISTS (SELECT 1 FROM [dbo].[UsuarioRegional] L WHERE L.IdUsuario = D.IdUsuario AND L.Ativo = 1 AND L.DataFim IS NULL
          AND CHARINDEX(',' + CAST(L.IdRegional AS VARCHAR(10)) + ',', ',' + @IdRegional + ',') > 0))
      AND (ISNULL(@IdFilial, '') = '' OR EXISTS (SELECT 1 FROM [dbo].[UsuarioFilial] L WHERE L.IdUsuario = D.IdUsuario AND L.Ativo = 1 AND L.DataFim IS NULL
          AND CHARINDEX(',' + CAST(L.IdFilial AS VARCHAR(10)) + ',', ',' + @IdFilial + ',') > 0))
      AND (ISNULL(@IdPromotor, '') = '' OR CHARINDEX(',' + CAST(D.IdUsuario AS VARCHAR(10)) + ',', ',' + @IdPromotor + ',') > 0)
    ORDER BY D.DataReferencia, U.Nome, L.Hora, L.Id
END
