CREATE PROCEDURE [dbo].[SelectHumorUsuario]
    @IdEmpresa INT,
    @IdUsuario VARCHAR(MAX) = NULL,
    @DataInicio DATETIME,
    @DataTermino DATETIME
AS
BEGIN
    -- The moods the company's users sent in the period (whole days), by day and user name: the user,
    -- the mood, its note and when. @IdUsuario (user ids joined by commas, NULL or empty: all)
    -- narrows the users.
    SELECT H.Id, U.Nome AS Usuario, V.Nome AS Humor, H.Observacao, H.DataInclusao AS Data
    FROM [dbo].[Humor] H
    INNER JOIN [dbo].[Usuario] U ON U.Id = H.IdUsuario
    LEFT JOIN [dbo].[Valor] V ON V.Id = H.IdTipoHumor
    WHERE H.IdEmpresa = @IdEmpresa AND H.Ativo = 1
      AND CAST(H.DataInclusao AS DATE) BETWEEN CAST(@DataInicio AS DATE) AND CAST(@DataTermino AS DATE)
      AND (ISNULL(@IdUsuario, '') = '' OR CHARINDEX(',' + CAST(H.IdUsuario AS VARCHAR(10)) + ',', ',' + @IdUsuario + ',') > 0)
    ORDER BY CAST(H.DataInclusao AS DATE), U.Nome, H.DataInclusao
END
