CREATE PROCEDURE [dbo].[SelectPainelEfetividade]
    @IdUsuario INT,
    @IdEmpresa INT,
    @IdDiretoria VARCHAR(MAX) = NULL,
    @IdRegional VARCHAR(MAX) = NULL,
    @IdFilial VARCHAR(MAX) = NULL,
    @IdUsuarioRel VARCHAR(MAX) = NULL,
    @IdCargo VARCHAR(MAX) = NULL,
    @DataInicio DATETIME,
    @DataTermino DATETIME
AS
BEGIN
    -- Visit effectiveness per user of the team in the period (whole days), by name: the store
    -- visits planned in the user's agenda (active stores), those done (the user checked in at that
    -- store that day) and their share (%). The team is the company's active users narrowed by their
    -- current diretoria, regional, filial and cargo and by id (lists of ids joined by commas, NULL
    -- or empty: all); @IdUsuario is the user asking.
    SELECT U.Id AS IdUsuario, U.Nome AS Usuario, U.Imagem, CG.Nome AS Cargo, FI.Nome AS Filial,
           V.VisitasAgendadas, V.VisitasRealizadas,
           CAST(ISNULL(100.0 * V.VisitasRealizadas / NULLIF(V.VisitasAgendadas, 0), 0) AS DECIMAL(18, 2)) AS Efetividade
    FROM [dbo].[Usuario] U
    LEFT JOIN [dbo].[UsuarioCargo] UC ON UC.IdUsuario = U.Id AND UC.Ativo = 1 AND UC.DataFim IS NULL
    LEFT JOIN [dbo].[Cargo] CG ON CG.Id = UC.IdCargo
    LEFT JOIN [dbo].[UsuarioFilial] UF ON UF.IdUsuario = U.Id AND UF.Ativo = 1 AND UF.DataFim IS NULL
    LEFT JOIN [dbo].[Filial] FI ON FI.Id = UF.IdFilial
    CROSS APPLY (SELECT COUNT(*) AS VisitasAgendadas,
                        ISNULL(SUM(CASE WHEN EXISTS (SELECT 1 FROM [dbo].[Avaliacao] A INNER JOIN [dbo].[AvaliacaoCliente] AC ON AC.IdAvaliacao = A.Id AND AC.Ativo = 1
                                                     WHERE A.IdExecutor = U.Id AND A.Ativo = 1 AND AC.IdCliente = UCL.IdCliente
                                                       AND CAST(AC.CheckIn AS DATE) = CAST(AG.DataReferencia AS DATE)) THEN 1 ELSE 0 END), 0) AS VisitasRealizadas
                 FROM [dbo].[Agenda] AG
                 INNER JOIN [dbo].[UsuarioClienteAgenda] UCA ON UCA.IdAgenda = AG.Id AND UCA.Ativo = 1
                 INNER JOIN [dbo].[UsuarioCliente] UCL ON UCL.Id = UCA.IdUsuarioCliente
                 WHERE AG.IdUsuario = U.Id AND AG.Ativo = 1
                   AND CAST(AG.DataReferencia AS DATE) BETWEEN CAST(@DataInicio AS DATE) AND CAST(@DataTermino AS DATE)) V
    WHERE U.IdEmpresa = @IdEmpresa AND U.Ativo = 1
      AND (ISNULL(@IdDiretoria, '') = '' OR EXISTS (SELECT 1 FROM [dbo].[UsuarioDiretoria] X WHERE X.IdUsuario = U.Id AND X.Ativo = 1 AND X.DataFim IS NULL
           AND CHARINDEX(',' + CAST(X.IdDiretoria AS VARCHAR(10)) + ',', ',' + @IdDiretoria + ',') > 0))
      AND (ISNULL(@IdRegional, '') = '' OR EXISTS (SELECT 1 FROM [dbo].[UsuarioRegional] X WHERE X.IdUsuario = U.Id AND X.Ativo = 1 AND X.DataFim IS NULL
           AND CHARINDEX(',' + CAST(X.IdRegional AS VARCHAR(10)) + ',', ',' + @IdRegional + ',') > 0))
      AND (ISNULL(@IdFilial, '') = '' OR CHARINDEX(',' + CAST(UF.IdFilial AS VARCHAR(10)) + ',', ',' + @IdFilial + ',') > 0)
      AND (ISNULL(@IdCargo, '') = '' OR CHARINDEX(',' + CAST(UC.IdCargo AS VARCHAR(10)) + ',', ',' + @IdCargo + ',') > 0)
      AND (ISNULL(@IdUsuarioRel, '') = '' OR CHARINDEX(',' + CAST(U.Id AS VARCHAR(10)) + ',', ',' + @IdUsuarioRel + ',') > 0)
    ORDER BY U.Nome, U.Id
END
