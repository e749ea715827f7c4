CREATE PROCEDURE [dbo].[SelectPainelEquipePrincipalDemanda]
    @IdUsuario INT,
    @IdEmpresa INT,
    @IdDiretoria VARCHAR(MAX) = NULL,
    @IdRegional VARCHAR(MAX) = NULL,
    @IdFilial VARCHAR(MAX) = NULL,
    @IdUsuarioRel VARCHAR(MAX) = NULL,
    @IdCargo VARCHAR(MAX) = NULL,
    @Data DATETIME,
    @RegistroInicio INT,
    @RegistroFim INT
AS
BEGIN
    -- One page (rows @RegistroInicio to @RegistroFim, numbered by name from 1) of the team panel of
    -- the day of @Data: the company's active users narrowed by their current diretoria, regional,
    -- filial and cargo and by id (lists of ids joined by commas, NULL or empty: all), each with its
    -- cargo and filial, the day's last location (place, battery, network, time, type, device,
    -- client), last synchronism, first clock-in (turno start) and first check-in (hh:mi, or --:--),
    -- the absence covering the day, whether it is the user's rotation weekday, and the day's
    -- counts: visits done (check-ins), planned (the agenda's active stores), justified, cancelled
    -- (check-ins that answered a visit cancelling form, 435), orders and check-ins at stores out of the agenda.
    -- @IdUsuario is the user asking.
    DECLARE @Dia DATE
    SET @Dia = CAST(@Data AS DATE)

    SELECT P.*,
           CASE WHEN P.CheckIn <> '--:--' THEN '#93BE52' WHEN P.TipoAfastamento IS NOT NULL OR P.Rodizio = 1 THEN '#999999' ELSE '#1d2124' END AS Cor,
           CAST(CASE WHEN P.CheckIn <> '--:--' THEN 1 ELSE 0 END AS BIT) AS CheckInRealizado
    FROM (SELECT ROW_NUMBER() OVER (ORDER BY U.Nome, U.Id) AS Ordem, U.Id AS IdUsuario, U.Nome, U.Codigo, U.Imagem, U.Celular,
                 CG.Nome AS Cargo, FI.Nome AS Filial,
                 L.Latitude, L.Longitude, L.StatusBateria, L.StatusRede,
                 CONVERT(VARCHAR(10), L.DataInclusao, 103) + ' ' + CONVERT(VARCHAR(8), L.DataInclusao, 108) AS DataInclusao,
                 LEFT(CONVERT(VARCHAR(8), L.DataInclusao, 108), 5) AS Horas,
                 ISNULL(L.IdTipoLocalizacao, 0) AS IdTipoLocalizacao, TL.Nome AS TipoLocalizacao, L.NumeroTelefone, L.NomeEquipamento, LC.Nome AS Cliente,
                 CASE WHEN L.Id IS NULL THEN NULL WHEN L.GPS = 1 THEN 'Ligado' ELSE 'Desligado' END AS GPS,
                 ISNULL((SELECT LEFT(CONVERT(VARCHAR(8), MAX(S.DataInclusao), 108), 5) FROM [dbo].[LocalizacaoUsuarioNovo] S
                         WHERE S.IdUsuario = U.Id AND S.Ativo = 1 AND S.IdTipoLocalizacao = 3304 AND CAST(S.DataInclusao AS DATE) = @Dia), '--:--') AS Sincronismo,
                 ISNULL((SELECT MIN(LI.Hora) FROM [dbo].[Deslocamento] D
                         INNER JOIN [dbo].[LocalIntermediario] LI ON LI.IdDeslocamento = D.Id AND LI.Ativo = 1
                         WHERE D.IdUsuario = U.Id AND D.Ativo = 1 AND D.DataReferencia = CONVERT(VARCHAR(8), @Dia, 112)
                           AND LI.IdTipoApontamento = 3400 AND LI.IdTipoLocalIntermediario = 3500), '--:--') AS Ponto,
                 ISNULL((SELECT LEFT(CONVERT(VARCHAR(8), MIN(AC.CheckIn), 108), 5) FROM [dbo].[Avaliacao] A
                         INNER JOIN [dbo].[AvaliacaoCliente] AC ON AC.IdAvaliacao = A.Id AND AC.Ativo = 1
                         WHERE A.IdExecutor = U.Id AND A.Ativo = 1 AND CAST(AC.CheckIn AS DATE) = @Dia), '--:--') AS CheckIn,
                 (SELECT MIN(ISNULL(TU.Nome, TA.Nome)) FROM [dbo].[UsuarioAfastamento] UA
                  LEFT JOIN [dbo].[TipoUsuarioAfastamento] TU ON TU.Id = UA.IdTipoUsuarioAfastamento
                  LEFT JOIN [dbo].[Valor] TA ON TA.Id = UA.IdTipoAfastamento
                  WHERE UA.IdUsuario = U.Id AND UA.Ativo = 1 AND @Dia BETWEEN CAST(UA.DataInicio AS DATE) AND CAST(UA.DataFim AS DATE)) AS TipoAfastamento,
                 CAST(CASE WHEN U.IdDiaSemanaRodizio = 5899 + DATEPART(WEEKDAY, @Dia) THEN 1 ELSE 0 END AS BIT) AS Rodizio,
                 (SELECT COUNT(*) FROM [dbo].[Avaliacao] A
                  INNER JOIN [dbo].[AvaliacaoCliente] AC ON AC.IdAvaliacao = A.Id AND AC.Ativo = 1
                  WHERE A.IdExecutor = U.Id AND A.Ativo = 1 AND CAST(AC.CheckIn AS DATE) = @Dia) AS VisitasRealizadas,
                 (SELECT COUNT(*) FROM [dbo].[Agenda] AG
                  INNER JOIN [dbo].[UsuarioClienteAgenda] UCA ON UCA.IdAgenda = AG.Id AND UCA.Ativo = 1
                  WHERE AG.IdUsuario = U.Id AND AG.Ativo = 1 AND CAST(AG.DataReferencia AS DATE) = @Dia) AS VisitasAgendadas,
                 (SELECT COUNT(*) FROM [dbo].[AgendaJustificativa] J
                  INNER JOIN [dbo].[Agenda] AG ON AG.Id = J.IdAgenda
                  WHERE J.IdUsuario = U.Id AND J.Ativo = 1 AND CAST(AG.DataReferencia AS DATE) = @Dia) AS VisitasJustificadas,
                 (SELECT COUNT(*) FROM [dbo].[Avaliacao] A
                  INNER JOIN [dbo].[AvaliacaoCliente] AC ON AC.IdAvaliacao = A.Id AND AC.Ativo = 1
                  WHERE A.IdExecutor = U.Id AND A.Ativo = 1 AND CAST(AC.CheckIn AS DATE) = @Dia
                    AND EXISTS (SELECT 1 FROM [dbo].[AvaliacaoClienteQuestionario] Q INNER JOIN [dbo].[Questionario] QU ON QU.Id = Q.IdQuestionario
                              INNER JOIN [dbo].[Formulario] F ON F.Id = QU.IdFormulario
                              WHERE Q.IdAvaliacao = A.Id AND Q.Ativo = 1 AND F.IdTipoFormulario = 435)) AS VisitasCanceladas,
                 (SELECT COUNT(*) FROM [dbo].[Pedido] PE
                  WHERE PE.IdUsuario = U.Id AND PE.IdEmpresa = @IdEmpresa AND PE.Ativo = 1 AND CAST(PE.DataInclusao AS DATE) = @Dia) AS Pedidos,
                 (SELECT COUNT(*) FROM [dbo].[Avaliacao] A
                  INNER JOIN [dbo].[AvaliacaoCliente] AC ON AC.IdAvaliacao = A.Id AND AC.Ativo = 1
                  WHERE A.IdExecutor = U.Id AND A.Ativo = 1 AND CAST(AC.CheckIn AS DATE) = @Dia
                    AND NOT EXISTS (SELECT 1 FROM [dbo].[Agenda] AG
                                    INNER JOIN [dbo].[UsuarioClienteAgenda] UCA ON UCA.IdAgenda = AG.Id AND UCA.Ativo = 1
                                    INNER JOIN [dbo].[UsuarioCliente] UCL ON UCL.Id = UCA.IdUsuarioCliente
                                    WHERE AG.IdUsuario = U.Id AND AG.Ativo = 1 AND CAST(AG.DataReferencia AS DATE) = @Dia AND UCL.IdCliente = AC.IdCliente)) AS ForadeRota
          FROM [dbo].[Usuario] U
          LEFT JOIN [dbo].[UsuarioCargo] UC ON UC.IdUsuario = U.Id AND UC.Ativo = 1 AND UC.DataFim IS NULL
          LEFT JOIN [dbo].[Cargo] CG ON CG.Id = UC.IdCargo
          LEFT JOIN [dbo].[UsuarioFilial] UF ON UF.IdUsuario = U.Id AND UF.Ativo = 1 AND UF.DataFim IS NULL
          LEFT JOIN [dbo].[Filial] FI ON FI.Id = UF.IdFilial
          OUTER APPLY (SELECT TOP 1 X.* FROM [dbo].[LocalizacaoUsuarioNovo] X
                       WHERE X.IdUsuario = U.Id AND X.Ativo = 1 AND CAST(X.DataInclusao AS DATE) = @Dia
                       ORDER BY X.DataInclusao DESC, X.Id DESC) L
          LEFT JOIN [dbo].[Valor] TL ON TL.Id = L.IdTipoLocalizacao
          LEFT JOIN [dbo].[Cliente] LC ON LC.Id = L.IdCliente
          WHERE U.IdEmpresa = @IdEmpresa AND U.Ativo = 1
            AND (ISNULL(@IdDiretoria, '') = '' OR EXISTS (SELECT 1 FROM [dbo].[UsuarioDiretoria] X WHERE X.IdUsuario = U.Id AND X.Ativo = 1 AND X.DataFim IS NULL
                 AND CHARINDEX(',' + CAST(X.IdDiretoria AS VARCHAR(10)) + ',', ',' + @IdDiretoria + ',') > 0))
            AND (ISNULL(@IdRegional, '') = '' OR EXISTS (SELECT 1 FROM [dbo].[UsuarioRegional] X WHERE X.IdUsuario = U.Id AND X.Ativo = 1 AND X.DataFim IS NULL
                 AND CHARINDEX(',' + CAST(X.IdRegional AS VARCHAR(10)) + ',', ',' + @IdRegional + ',') > 0))
            AND (ISNULL(@IdFilial, '') = '' OR CHARINDEX(',' + CAST(UF.IdFilial AS VARCHAR(10)) + ',', ',' + @IdFilial + ',') > 0)
            AND (ISNULL(@IdCargo, '') = '' OR CHARINDEX(',' + CAST(UC.IdCargo AS VARCHAR(10)) + ',', ',' + @IdCargo + ',') > 0)
            AND (ISNULL(@IdUsuarioRel, '') = '' OR CHARINDEX(',' + CAST(U.Id AS VARCHAR(10)) + ',', ',' + @IdUsuarioRel + ',') > 0)) P
    WHERE P.Ordem BETWEEN @RegistroInicio AND @RegistroFim
    ORDER BY P.Ordem
END
