CREATE PROCEDURE [dbo].[SelectPainelEquipePrincipalAppDemandaNovo]
    @IdUsuario INT,
    @IdEmpresa INT,
    @Data NVARCHAR(30),
    @RegistroInicio INT,
    @RegistroFim INT,
    @IdFilial INT,
    @FlagCheckin INT
AS
BEGIN
    -- One page of the team panel of the day of @Data (the rows of SelectPainelEquipePrincipalApp):
    -- the company's active users under @IdUsuario of branch @IdFilial (0: any), with a check-in
    -- at a client that day when @FlagCheckin is 1 (else all), numbered by name from 1; the page
    -- is the users numbered @RegistroInicio to @RegistroFim.
    DECLARE @Dia DATE
    SET @Dia = CAST(@Data AS DATE)

    SELECT U.Id AS IdUsuario, U.Nome AS Usuario, CA.Nome AS Cargo, U.Celular, FI.Nome AS Filial, U.Imagem, @Dia AS Data,
           T.IdTipo, T.Tipo, T.NomeTipo, T.Valor, T.Ordem
    FROM (SELECT S.Id, ROW_NUMBER() OVER (ORDER BY S.Nome, S.Id) AS Linha
          FROM [dbo].[Usuario] S
          INNER JOIN [dbo].[UsuarioHierarquia] H ON H.IdUsuario = S.Id AND H.Ativo = 1 AND H.DataFim IS NULL
          WHERE H.IdSuperior = @IdUsuario
            AND S.IdEmpresa = @IdEmpresa
            AND S.Ativo = 1
            AND (@IdFilial = 0 OR EXISTS (SELECT 1 FROM [dbo].[UsuarioFilial] F
                                          WHERE F.IdUsuario = S.Id AND F.IdFilial = @IdFilial AND F.Ativo = 1 AND F.DataFim IS NULL))
            AND (@FlagCheckin <> 1 OR EXISTS (SELECT 1 FROM [dbo].[Avaliacao] AV
                                              INNER JOIN [dbo].[AvaliacaoCliente] AC ON AC.IdAvaliacao = AV.Id AND AC.Ativo = 1
                                              WHERE AV.IdExecutor = S.Id AND AV.Ativo = 1 AND CAST(AC.CheckIn AS DATE) = @Dia))) E
    INNER JOIN [dbo].[Usuario] U ON U.Id = E.Id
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
    WHERE E.Linha BETWEEN @RegistroInicio AND @RegistroFim
    ORDER BY E.Linha, T.Tipo, T.Ordem
END
