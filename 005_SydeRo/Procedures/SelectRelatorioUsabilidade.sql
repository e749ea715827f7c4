CREATE PROCEDURE [dbo].[SelectRelatorioUsabilidade]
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
    -- How the company's active users used the app in the period: per user, the synchronisations
    -- sent, the last one and its app version, the evaluations made and the store visits, narrowed by
    -- the user's current directorate, regional and branch and the promoter list (an empty list:
    -- all); by user name.
    SELECT U.Nome AS Usuario,
           (SELECT COUNT(*) FROM [dbo].[Sincronismo] S WHERE S.IdUsuario = U.Id AND S.Ativo = 1
              AND CAST(S.DataEnvio AS DATE) BETWEEN CAST(@DataInicio AS DATE) AND CAST(@DataTermino AS DATE)) AS Sincronismos,
           (SELECT MAX(S.DataEnvio) FROM [dbo].[Sincronismo] S WHERE S.IdUsuario = U.Id AND S.Ativo = 1
              AND CAST(S.DataEnvio AS DATE) BETWEEN CAST(@DataInicio AS DATE) AND CAST(@DataTermino AS DATE)) AS UltimoSincronismo,
           (SELECT TOP 1 S.VersaoApp FROM [dbo].[Sincronismo] S WHERE S.IdUsuario = U.Id AND S.Ativo = 1
              AND CAST(S.DataEnvio AS DATE) BETWEEN CAST(@DataInicio AS DATE) AND CAST(@DataTermino AS DATE) ORDER BY S.DataEnvio DESC) AS VersaoApp,
           (SELECT COUNT(*) FROM [dbo].[Avaliacao] A WHERE A.IdExecutor = U.Id AND A.Ativo = 1 AND CAST(A.DataRealizacao AS DATE) BETWEEN CAST(@DataInicio AS DATE) AND CAST(@DataTermino AS DATE)) AS Avaliacoes,
           (SELECT COUNT(*) FROM [dbo].[Avaliacao] A INNER JOIN [dbo].[AvaliacaoCliente] AC ON AC.IdAvaliacao = A.Id AND AC.Ativo = 1
            WHERE A.IdExecutor = U.Id AND A.Ativo = 1 AND CAST(A.DataRealizacao AS DATE) BETWEEN CAST(@DataInicio AS DATE) AND CAST(@DataTermino AS DATE)) AS Visitas
    FROM [dbo].[Usuario] U
    WHERE U.IdEmpresa = @IdEmpresa AND U.Ativo = 1
      AND (ISNULL(@IdDiretoria, '') = '' OR EXISTS (SELECT 1 FROM [dbo].[UsuarioDiretoria] L WHERE L.IdUsuario = U.Id AND L.Ativo = 1 AND L.DataFim IS NULL
          AND CHARINDEX(',' + CAST(L.IdDiretoria AS VARCHAR(10)) + ',', ',' + @IdDiretoria + ',') > 0))
      AND (ISNULL(@IdRegional, '') = '' OR EXISTS (SELECT 1 FROM [dbo].[UsuarioRegional] L WHERE L.IdUsuario = U.Id AND L.Ativo = 1 AND L.DataFim IS NULL
          AND CHARINDEX(',' + CAST(L.IdRegional AS VARCHAR(10)) + ',', ',' + @IdRegional + ',') > 0))
      AND (ISNULL(@IdFilial, '') = '' OR EXISTS (SELECT 1 FROM [dbo].[UsuarioFilial] L WHERE L.IdUsuario = U.Id AND L.Ativo = 1 AND L.DataFim IS NULL
          AND CHARINDEX(',' + CAST(L.IdFilial AS VARCHAR(10)) + ',', ',' + @IdFilial + ',') > 0))
      AND (ISNULL(@IdPromotor, '') = '' OR CHARINDEX(',' + CAST(U.Id AS VARCHAR(10)) + ',', ',' + @IdPromotor + ',') > 0)
    ORDER BY U.Nome
END
