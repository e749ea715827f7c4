CREATE PROCEDURE [dbo].[SelectAderenciaPesquisasReal]
    @IdEmpresa INT,
    @IdUsuario INT,
    @IdFilial VARCHAR(MAX) = NULL,
    @DataInicio DATETIME,
    @DataTermino DATETIME
AS
BEGIN
    -- The adherence of the surveys to the agenda: per agenda day in the period of the company's
    -- users (narrowed by the user's current branch; an empty list: all), the stores scheduled
    -- (Planejado, also what each survey plans) and those visited (Realizado: an evaluation at the
    -- store that day), the visited ones answered with a share (SharedeGondola, 405), price
    -- (PrecoVenda, 403) and stock (EstoqueFisico, 423) form, the justifications sent, the visits
    -- beyond the first at a store (Revisita), and Sim when every scheduled store was visited.
    SELECT Y.Filial, Y.Usuario, CAST(Y.Visitas - Y.Lojas AS VARCHAR(10)) AS Revisita, CAST(Y.Justificativas AS VARCHAR(10)) AS Justificado,
           Y.Planejado, Y.Realizado, Y.Planejado AS SharePlanejado, Y.ShareRealizado, Y.Planejado AS PrecoPlanejado, Y.PrecoRealizado,
           Y.Planejado AS EstoquePlanejado, Y.EstoqueRealizado, CONVERT(VARCHAR(10), Y.Dia, 103) AS DataReferencia,
           CASE WHEN Y.Realizado >= Y.Planejado THEN 'Sim' ELSE N'Não' END AS Aderente
    FROM (SELECT X.*, (SELECT COUNT(DISTINCT AC.IdCliente) FROM [dbo].[Avaliacao] A INNER JOIN [dbo].[AvaliacaoCliente] AC ON AC.IdAvaliacao = A.Id AND AC.Ativo = 1
                  WHERE A.IdExecutor = X.IdUsuario AND A.Ativo = 1 AND CAST(A.DataRealizacao AS DATE) = X.Dia
                    AND AC.IdCliente IN (SELECT UCL.IdCliente FROM [dbo].[UsuarioClienteAgenda] UCA INNER JOIN [dbo].[UsuarioCliente] UCL ON UCL.Id = UCA.IdUsuarioCliente
                                         WHERE UCA.IdAgenda = X.IdAgenda AND UCA.Ativo = 1)) AS Realizado,
                 (SELECT COUNT(DISTINCT AC.IdCliente) FROM [dbo].[Avaliacao] A INNER JOIN [dbo].[AvaliacaoCliente] AC ON AC.IdAvaliacao = A.Id AND AC.Ativo = 1
                  WHERE A.IdExecutor = X.IdUsuario AND A.Ativo = 1 AND CAST(A.DataRealizacao AS DATE) = X.Dia
                    AND AC.IdCliente IN (SELECT UCL.IdCliente FROM [dbo].[UsuarioClienteAgenda] UCA INNER JOIN [dbo].[UsuarioCliente] UCL ON UCL.Id = UCA.IdUsuarioCliente
                                         WHERE UCA.IdAgenda = X.IdAgenda AND UCA.Ativo = 1)
                    AND EXISTS (SELECT 1 FROM [dbo].[AvaliacaoClienteQuestionario] Q INNER JOIN [dbo].[Questionario] QU ON QU.Id = Q.IdQuestionario
                                INNER JOIN [dbo].[Formulario] F ON F.Id = QU.IdFormulario WHERE Q.IdAvaliacaoCliente = AC.Id AND Q.Ativo = 1 AND F.IdTipoFormulario = 405)) AS ShareRealizado,
                 (SELECT COUNT(DISTINCT AC.IdCliente) FROM [dbo].[Avaliacao] A INNER JOIN [dbo].[AvaliacaoCliente] AC ON AC.IdAvaliacao = A.Id AND AC.Ativo = 1
                  WHERE A.IdExecutor = X.IdUsuario AND A.Ativo = 1 AND CAST(A.DataRealizacao AS DATE) = X.Dia
                    AND AC.IdCliente IN (SELECT UCL.IdCliente FROM [dbo].[UsuarioClienteAgenda] UCA INNER JOIN [dbo].[UsuarioCliente] UCL ON UCL.Id = UCA.IdUsuarioCliente
                                         WHERE UCA.IdAgenda = X.IdAgenda AND UCA.Ativo = 1)
                    AND EXISTS (SELECT 1 FROM [dbo].[AvaliacaoClienteQuestionario] Q INNER JOIN [dbo].[Questionario] QU ON QU.Id = Q.IdQuestionario
                                INNER JOIN [dbo].[Formulario] F ON F.Id = QU.IdFormulario WHERE Q.IdAvaliacaoCliente = AC.Id AND Q.Ativo = 1 AND F.IdTipoFormulario = 403)) AS PrecoRealizado,
                 (SELECT COUNT(DISTINCT AC.IdCliente) FROM [dbo].[Avaliacao] A INNER JOIN [dbo].[AvaliacaoCliente] AC ON AC.IdAvaliacao = A.Id AND AC.Ativo = 1
                  WHERE A.IdExecutor = X.IdUsuario AND A.Ativo = 1 AND CAST(A.DataRealizacao AS DATE) = X.Dia
                    AND AC.IdCliente IN (SELECT UCL.IdCliente FROM [dbo].[UsuarioClienteAgenda] UCA INNER JOIN [dbo].[UsuarioCliente] UCL ON UCL.Id = UCA.IdUsuarioCliente
                                         WHERE UCA.IdAgenda = X.IdAgenda AND UCA.Ativo = 1)
                    AND EXISTS (SELECT 1 FROM [dbo].[AvaliacaoClienteQuestionario] Q INNER JOIN [dbo].[Questionario] QU ON QU.Id = Q.IdQuestionario
                                INNER JOIN [dbo].[Formulario] F ON F.Id = QU.IdFormulario WHERE Q.IdAvaliacaoCliente = AC.Id AND Q.Ativo = 1 AND F.IdTipoFormulario = 423)) AS EstoqueRealizado,
                 (SELECT COUNT(*) FROM [dbo].[Avaliacao] A INNER JOIN [dbo].[AvaliacaoCliente] AC ON AC.IdAvaliacao = A.Id AND AC.Ativo = 1
                  WHERE A.IdExecutor = X.IdUsuario AND A.Ativo = 1 AND CAST(A.DataRealizacao AS DATE) = X.Dia) AS Visitas,
                 (SELECT COUNT(DISTINCT AC.IdCliente) FROM [dbo].[Avaliacao] A INNER JOIN [dbo].[AvaliacaoCliente] AC ON AC.IdAvaliacao = A.Id AND AC.Ativo = 1
                  WHERE A.IdExecutor = X.IdUsuario AND A.Ativo = 1 AND CAST(A.DataRealizacao AS DATE) = X.Dia) AS Lojas,
                 (SELECT COUNT(*) FROM [dbo].[AgendaJustificativa] J WHERE J.IdAgenda = X.IdAgenda AND J.Ativo = 1) AS Justificativas
          FROM (SELECT AG.Id AS IdAgenda, CAST(AG.DataReferencia AS DATE) AS Dia, U.Id AS IdUsuario, U.Nome AS Usuario, FI.Nome AS Filial,
                       (SELECT COUNT(*) FROM [dbo].[UsuarioClienteAgenda] UCA WHERE UCA.IdAgenda = AG.Id AND UCA.Ativo = 1) AS Planejado
                FROM [dbo].[Agenda] AG
                INNER JOIN [dbo].[Usuario] U ON U.Id = AG.IdUsuario
                LEFT JOIN [dbo].[UsuarioFilial] UF ON UF.Id = (SELECT MAX(L.Id) FROM [dbo].[UsuarioFilial] L WHERE L.IdUsuario = U.Id AND L.Ativo = 1 AND L.DataFim IS NULL)
                LEFT JOIN [dbo].[Filial] FI ON FI.Id = UF.IdFilial
                WHERE U.IdEmpresa = @IdEmpresa AND AG.Ativo = 1 AND CAST(AG.DataReferencia AS DATE) BETWEEN CAST(@DataInicio AS DATE) AND CAST(@DataTermino AS DATE)
                  AND (ISNULL(@IdFilial, '') = '' OR CHARINDEX(',' + CAST(UF.IdFilial AS VARCHAR(10)) + ',', ',' + @IdFilial + ',') > 0)) X) Y
    WHERE Y.Planejado > 0
    ORDER BY Y.Dia, Y.Usuario
END
