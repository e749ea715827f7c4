CREATE PROCEDURE [dbo].[SelectRelatorioSincronismo]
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
    -- The app synchronisations the company's users sent in the period: the device, app and system
    -- versions, battery, network, memory and GPS, narrowed by the user's current directorate,
    -- regional and branch and the promoter list (an empty list: all); by time sent.
    SELECT U.Nome AS Usuario, S.DataEnvio, S.VersaoApp, S.NomeAparelho, S.Modelo, S.VersaoSOAparelho, S.StatusBateria, S.StatusRede,
           S.MemoriaDisponivel, S.MemoriaTotal, S.GPS
    FROM [dbo].[Sincronismo] S
    INNER JOIN [dbo].[Usuario] U ON U.Id = S.IdUsuario
    WHERE U.IdEmpresa = @IdEmpresa AND S.Ativo = 1
      AND CAST(S.DataEnvio AS DATE) BETWEEN CAST(@DataInicio AS DATE) AND CAST(@DataTermino AS DATE)
      AND (ISNULL(@IdDiretoria, '') = '' OR EXISTS (SELECT 1 FROM [dbo].[UsuarioDiretoria] L WHERE L.IdUsuario = U.Id AND L.Ativo = 1 AND L.DataFim IS NULL
          AND CHARINDEX(',' + CAST(L.IdDiretoria AS VARCHAR(10)) + ',', ',' + @IdDiretoria + ',') > 0))
      AND (ISNULL(@IdRegional, '') = '' OR EXISTS (SELECT 1 FROM [dbo].[UsuarioRegional] L WHERE L.IdUsuario = U.Id AND L.Ativo = 1 AND L.DataFim IS NULL
          AND CHARINDEX(',' + CAST(L.IdRegional AS VARCHAR(10)) + ',', ',' + @IdRegional + ',') > 0))
      AND (ISNULL(@IdFilial, '') = '' OR EXISTS (SELECT 1 FROM [dbo].[UsuarioFilial] L WHERE L.IdUsuario = U.Id AND L.Ativo = 1 AND L.DataFim IS NULL
          AND CHARINDEX(',' + CAST(L.IdFilial AS VARCHAR(10)) + ',', ',' + @IdFilial + ',') > 0))
      AND (ISNULL(@IdPromotor, '') = '' OR CHARINDEX(',' + CAST(U.Id AS VARCHAR(10)) + ',', ',' + @IdPromotor + ',') > 0)
    ORDER BY S.DataEnvio, U.Nome
END
