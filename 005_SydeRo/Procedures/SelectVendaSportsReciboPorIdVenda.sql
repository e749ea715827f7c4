CREATE PROCEDURE [dbo].[SelectVendaSportsReciboPorIdVenda]
    @IdVendaSports INT
AS
BEGIN
    -- What the receipt of a sale shows: the school and its address, its main product (the plan,
    -- else the first) with price and quantity, the sale's values and due date, the student's active
    -- guardian with address, and the sale's day, month (by name) and year.
    SELECT V.Id, C.RazaoSocial, C.Nome, C.CNPJ,
           CONCAT(EE.Logradouro, ', ' + EE.Numero, ' - ' + EE.Bairro) AS EnderecoEscola, CIE.Nome AS Cidade,
           PR.Produto, PR.ValorUnitario AS ValorUnitarioProduto, PR.Quantidade AS QuantidadeProduto,
           PR.ValorTotal AS ValorTotalProduto, V.ValorTotal, V.ValorDesconto, V.ValorFinal,
           CONVERT(VARCHAR(10), V.DataVencimento, 103) AS DataVencimento,
           R.Nome AS Responsavel, R.CPF AS CPFResponsavel, R.RG AS RGResponsavel,
           CONCAT(ER.Logradouro, ', ' + ER.Numero, ' - ' + ER.Bairro) AS EnderecoResponsavel,
           CAST(DAY(V.DataInclusao) AS VARCHAR(2)) AS Dia,
           CASE MONTH(V.DataInclusao) WHEN 1 THEN 'janeiro' WHEN 2 THEN 'fevereiro' WHEN 3 THEN N'março' WHEN 4 THEN 'abril'
                WHEN 5 THEN 'maio' WHEN 6 THEN 'junho' WHEN 7 THEN 'julho' WHEN 8 THEN 'agosto' WHEN 9 THEN 'setembro'
                WHEN 10 THEN 'outubro' WHEN 11 THEN 'novembro' ELSE 'dezembro' END AS Mes,
           CAST(YEAR(V.DataInclusao) AS VARCHAR(4)) AS Ano
    FROM [dbo].[VendaSports] V
    INNER JOIN [dbo].[Cliente] C ON C.Id = V.IdCliente
    LEFT JOIN [dbo].[Aluno] A ON A.Id = V.IdAluno
    OUTER APPLY (SELECT TOP 1 X.IdEndereco FROM [dbo].[ClienteEndereco] X WHERE X.IdCliente = C.Id AND X.Ativo = 1 ORDER BY X.Id) CE
    LEFT JOIN [dbo].[Endereco] EE ON EE.Id = CE.IdEndereco
    LEFT JOIN [dbo].[Cidade] CIE ON CIE.Id = EE.IdCidade
    LEFT JOIN [dbo].[Estado] UFE ON UFE.Id = CIE.IdEstado
    OUTER APPLY (SELECT TOP 1 RA.IdResponsavel FROM [dbo].[ResponsavelAluno] RA
                 WHERE RA.IdAluno = V.IdAluno AND RA.Ativo = 1 ORDER BY RA.Id DESC) RA
    LEFT JOIN [dbo].[Responsavel] R ON R.Id = RA.IdResponsavel
    OUTER APPLY (SELECT TOP 1 X.IdEndereco FROM [dbo].[ResponsavelEndereco] X WHERE X.IdResponsavel = R.Id AND X.Ativo = 1 ORDER BY X.Id DESC) RE
    LEFT JOIN [dbo].[Endereco] ER ON ER.Id = RE.IdEndereco
    LEFT JOIN [dbo].[Cidade] CIR ON CIR.Id = ER.IdCidade
    LEFT JOIN [dbo].[Estado] UFR ON UFR.Id = CIR.IdEstado
    OUTER APPLY (SELECT TOP 1 P.Nome AS Produto, VP.ValorUnitario, VP.Quantidade, VP.ValorTotal
                 FROM [dbo].[VendaProdutoSports] VP INNER JOIN [dbo].[ProdutoSports] P ON P.Id = VP.IdProdutoSports
                 WHERE VP.IdVendaSports = V.Id ORDER BY VP.Plano DESC, VP.Id) PR
    WHERE V.Id = @IdVendaSports
END
