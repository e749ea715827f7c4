CREATE PROCEDURE [dbo].[SelectPainelEquipePrincipalAppDemandaBusca]
    @IdUsuario INT,
    @IdEmpresa INT,
    @Data NVARCHAR(30),
    @CampoBusca NVARCHAR(200) = NULL,
    @IdFilial INT
AS
BEGIN
    -- The team panel of the day of @Data (the rows of SelectPainelEquipePrincipalApp) for the
    -- company's active users under @IdUsuario whose name or code contains @CampoBusca (NULL finds
    -- all), of branch @IdFilial (0: any).
    DECLARE @Dia DATE
    SET @Dia = CAST(@Data AS DATE)

    SELECT U.Id AS IdUsuario, U.Nome AS Usuario, CA.Nome AS Cargo, U.Celular, FI.Nome AS Filial, U.Imagem, @Dia AS Data,
           T.IdTipo, T.Tipo, T.NomeTipo, T.Valor, T.Ordem
    FROM [dbo].[Usuario] U
    INNER JOIN [dbo].[UsuarioHierarquia] H ON H.IdUsuario = U.Id AND H.Ativo = 1 AND H.DataFim IS NULL
    LEFT JOIN [dbo].[UsuarioCargo] UC ON UC.IdUsuario = U.Id AND UC.Ativo = 1 AND UC.DataFim IS NULL
    LEFT JOIN [dbo].[Cargo] CA ON CA.Id = UC.IdCargo
    LEFT JOIN [dbo].[UsuarioFilial] UF ON UF.IdUsuario = U.Id AND UF.Ativo = 1 AND UF.DataFim IS NULL
    LEFT JOIN [dbo].[Filial] FI ON FI.Id = UF.IdFilial
    CROSS APPLY (SELECT 2603 AS IdTipo, 'Status' AS Tipo, 'Primeiro Check-In' AS NomeTipo,
                        ISNULL((SELECT LEFT(CONVERT(VARCHAR(8), MIN(AC.CheckIn), 108), 5)
                                FROM [dbo].[Avaliacao] AV
                                INNER JOIN [dbo].[AvaliacaoCliente] AC ON AC.IdAvaliacao = AV.Id AND AC.Ativo = 1
                                WHERE AV.IdExecutor = U.Id AND AV.Ativo = 1 AND CAST(AC.CheckIn AS DATE) = @Dia), '--:--') AS Valor,
                        1 AS Ordem
                 UNION ALL
                 SELECT 2603, 'Resultado', 'Visitas Realizadas',
                        (SELECT CONVERT(VARCHAR(10), COUNT(AC.Id))
                         FROM [dbo].[Avaliacao] AV
                         INNER JOIN [dbo].[AvaliacaoCliente] AC ON AC.IdAvaliacao = AV.Id AND AC.Ativo = 1
                         WHERE AV.IdExecutor = U.Id AND AV.Ativo = 1 AND CAST(AC.CheckIn AS DATE) = @Dia),
                        1
                 UNION ALL
                 SELECT ISNULL(UA.IdTipoAfastamento, 0), 'Afastamento', ISNULL(V.Nome, TU.Nome), UA.Observacao, 1
                 FROM [dbo].[UsuarioAfastamento] UA
                 LEFT JOIN [dbo].[Valor] V ON V.Id = UA.IdTipoAfastamento
                 LEFT JOIN [dbo].[TipoUsuarioAfastamento] TU ON TU.Id = UA.IdTipoUsuarioAfastamento
                 WHERE UA.IdUsuario = U.Id AND UA.Ativo = 1
                   AND @Dia BETWEEN CAST(UA.DataInicio AS DATE) AND CAST(UA.DataFim AS DATE)) T
    WHERE H.IdSuperior = @IdUsuario
      AND U.IdEmpresa = @IdEmpresa
      AND U.Ativo = 1
      AND (@CampoBusca IS NULL OR U.Nome LIKE '%' + @CampoBusca + '%' OR U.Codigo LIKE '%' + @CampoBusca + '%')
      AND (@IdFilial = 0 OR EXISTS (SELECT 1 FROM [dbo].[UsuarioFilial] F
                                    WHERE F.IdUsuario = U.Id AND F.IdFilial = @IdFilial AND F.Ativo = 1 AND F.DataFim IS NULL))
    ORDER BY U.Nome, U.Id, T.Tipo, T.Ordem
END
